/*
 * Eases a scroll view horizontally onto one of a list of snap points. Init must run first,
 * SetPointList supplies the points and the table offset, and the owner calls
 * UpdateScrollViewPosition each frame. The target is either set by ForceViewToPoint or, with
 * autoPointPosition, the nearest point. Movement happens only while there is no drag and momentum
 * is below momentumLimit.
 */
using System.Collections.Generic;
using UnityEngine;

public class MagneticScroll
{
	/// <summary>
	/// Squared distance, so easing snaps to the target within 0.1 units.
	/// </summary>
	private const float POSITION_EQUALITY_TEST = 0.01f;

	private List<Vector2> pointsList;
	private bool forceMovement = false;
	private bool autoPointPosition = false;
	private float momentumLimit = 0f;
	private float scrollOffset = 0f;
	private float lerpSpeed;
	private UIScrollView scrollView;
	/// <summary>
	/// Target of a forced move; -1 when there is none.
	/// </summary>
	private int forcedToPoint = -1;
	/// <summary>
	/// Last target passed to Begin.
	/// </summary>
	private int currentChosenPoint = -1;
	private Transform scrollViewCachedTransform = null;

	public Transform ScrollViewCachedTransform { get { return scrollViewCachedTransform; } }

	public void Init(bool zAutoPointPosition, UIScrollView zScrollView, float zMomentumLimit, float zLerpSpeed)
	{
		autoPointPosition = zAutoPointPosition;
		scrollView = zScrollView;
		momentumLimit = zMomentumLimit;
		lerpSpeed = zLerpSpeed;
		scrollViewCachedTransform = zScrollView.transform;
	}

	public void SetPointList(List<Vector2> zPointsList, float zScrollOffset)
	{
		pointsList = zPointsList;
		scrollOffset = zScrollOffset;
	}

	/// <summary>
	/// Asking for the point already recorded as current does nothing.
	/// </summary>
	public void ForceViewToPoint(int zPoint)
	{
		if (zPoint == currentChosenPoint)
		{
			return;
		}
		forceMovement = true;
		forcedToPoint = zPoint;
	}

	public void UpdateScrollViewPosition()
	{
		if (CheckPointsList() == false)
		{
			return;
		}

		// -2 marks that neither a forced nor an automatic point applies, so no easing happens.
		int chosenPoint = -2;
		if (forceMovement == false)
		{
			if (autoPointPosition == true)
			{
				chosenPoint = FindClosestPoint();
			}
		}
		else
		{
			chosenPoint = forcedToPoint;
		}

		MoveScrollViewPosition(chosenPoint);
	}

	/// <summary>
	/// Measures each candidate against the position the point would produce (negated x minus
	/// scrollOffset). Returns the nearest index, the first on ties, or -1 for an empty list.
	/// </summary>
	public int GetClosestPointToScrollView(List<int> zPointIdList)
	{
		int closestPoint = -1;
		float lowestDist = 10000f;
		foreach (int zId in zPointIdList)
		{
			float scrollViewToPointDist = scrollView.transform.localPosition.x - (-pointsList[zId].x - scrollOffset);
			scrollViewToPointDist = Mathf.Abs(scrollViewToPointDist);
			if (scrollViewToPointDist < lowestDist || closestPoint < 0)
			{
				closestPoint = zId;
				lowestDist = scrollViewToPointDist;
			}
		}
		return closestPoint;
	}

	/// <summary>
	/// The new one-entry list replaces the list given to SetPointList.
	/// </summary>
	public void ForceScrollToPosition(Vector3 zPosition)
	{
		pointsList = new List<Vector2>();
		pointsList.Add(zPosition);
		ForceViewToPoint(0);
	}

	private bool CheckPointsList()
	{
		if (pointsList == null || pointsList.Count <= 1)
		{
			return false;
		}

		return true;
	}

	private int FindClosestPoint()
	{
		int pointsListCount = pointsList.Count;
		List<int> pointIDList = new List<int>();
		for (int i = 0; i < pointsListCount; i++)
		{
			pointIDList.Add(i);
		}

		int closestPoint = GetClosestPointToScrollView(pointIDList);
		return closestPoint;
	}

	/// <summary>
	/// Momentum is compared squared against momentumLimit. A drag at any time cancels a forced
	/// move.
	/// </summary>
	private void MoveScrollViewPosition(int zChosenPoint)
	{
		bool momentumSmall = scrollView.currentMomentum.sqrMagnitude < momentumLimit * momentumLimit;
		if (scrollView.isDragging == false && momentumSmall == true)
		{
			if (zChosenPoint != currentChosenPoint)
			{
				Begin(zChosenPoint);
			}
			if (zChosenPoint != -1 && zChosenPoint != -2)
			{
				AdvanceTowardsPosition(zChosenPoint);
			}
		}
		if (scrollView.isDragging == true)
		{
			forceMovement = false;
		}
	}

	private void LerpFinished()
	{
		forceMovement = false;
		forcedToPoint = -1;
	}

	private void Begin(int zChosenPoint)
	{
		scrollViewCachedTransform = scrollView.transform;
		currentChosenPoint = zChosenPoint;
	}

	/// <summary>
	/// Springs are disabled so they do not compete with the easing. Each frame covers deltaTime *
	/// lerpSpeed of the remaining gap; for example, lerpSpeed 6 at 60 frames per second is a tenth.
	/// The clip offset moves opposite the transform, so the clipped area stays put while the
	/// content slides.
	/// </summary>
	private void AdvanceTowardsPosition(int zChosenPoint)
	{
		scrollView.DisableSpring();
		Vector3 position = -pointsList[zChosenPoint];
		position.x -= scrollOffset;
		float step = Time.deltaTime * lerpSpeed;

		bool isFinished = false;
		Vector3 cachedPos = scrollViewCachedTransform.localPosition;
		Vector3 pos = Vector3.Lerp(scrollViewCachedTransform.localPosition, position, step);
		if ((pos - position).sqrMagnitude < POSITION_EQUALITY_TEST)
		{
			pos = position;
			isFinished = true;
		}
		scrollViewCachedTransform.localPosition = pos;
		Vector3 changeVec = pos - cachedPos;
		Vector2 offset = scrollView.panel.clipOffset;
		offset.x -= changeVec.x;
		scrollView.panel.clipOffset = offset;
		scrollView.UpdateScrollbars(false);

		if (isFinished == true)
		{
			LerpFinished();
		}
	}
}
