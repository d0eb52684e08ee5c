/*
 * Drives a horizontal scroll view so it settles on one creation at a time. Init jumps straight to
 * the creation with a given id. RefreshView records the scroll position while the user drags or
 * momentum is high. Once movement calms, it picks the creation nearest the scroll position and
 * raises a selection event if that creation changed. It then eases toward that creation along an
 * animation curve. currentlySelectedUgcIndex uses -1 for no selection, and ResetChosen returns it
 * there.
 */
using UnityEngine;

public class UgcCreateHubScreenIndividualCreationsContainerView : MonoBehaviour
{
	[SerializeField]
	private UgcCreateHubIndividualCreationsListViewTabMo creationsListView = null;

	[SerializeField]
	private GuiScrollView scrollView = null;

	private WrappedEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs> onNewUgcSelected =
		new WrappedEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs>();

	public IListenableEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs> OnNewUgcSelected { get { return onNewUgcSelected; } }

	[SerializeField]
	private float lerpSpeed;
	[SerializeField]
	private float momentumLimit;
	[SerializeField]
	private AnimationCurve scrollMovementCurve;

	private bool forceScrollViewMovement = false;
	private float currentScrollPos;
	private int currentlySelectedUgcIndex = -1;
	
	public UgcCreateHubIndividualCreationsListView CreationsListView
	{
		get { return creationsListView.Value; }
	}

	public void Init(string zUgcId)
	{
		// Makes the MoveScrollView call below snap to its target instead of easing; that call
		// clears the flag again.
		forceScrollViewMovement = true;

		// FindIndex yields -1 when no view has this id, and GetElementsPosition turns -1 into the
		// origin.
		int foundIndex = creationsListView.Value.Views.FindIndex(x => x.UgcId == zUgcId);
		SetIndex(foundIndex);
		
		MoveScrollView(foundIndex);
	}

	public void RefreshView(float zDesiredWidth)
	{
		SetPanelRect(zDesiredWidth);
		scrollView.DisableSpring();

		// Compares squared lengths to avoid a square root; a limit of 5 allows a sqrMagnitude
		// below 25.
		bool inMomentumMax = scrollView.currentMomentum.sqrMagnitude < (momentumLimit * momentumLimit);
		if(scrollView.isDragging || !inMomentumMax)
		{
			// Marks where free movement stopped, and CalculateLerpAmount measures the remaining
			// fraction of the ease against this point.
			currentScrollPos = scrollView.transform.localPosition.x;
		}
		
		if(!scrollView.isDragging && inMomentumMax && !forceScrollViewMovement)
		{
			CalculateCurrentVisibleUgc();
			MoveScrollView(currentlySelectedUgcIndex);
		}
	}

	public void ResetChosen()
	{
		currentlySelectedUgcIndex = -1;
		foreach(var v in creationsListView.Value.Views)
		{
			v.ResetVisibility();
		}
	}

	public void LastRefresh()
	{
		ResetChosen();
	}

	public void SetPanelRect(float zDesiredWidth)
	{
		UIPanel panel = scrollView.panel;
		// Only the width changes; the clip region's x, y and the panel height are passed through
		// unchanged.
		scrollView.panel.SetRect(panel.baseClipRegion.x, panel.baseClipRegion.y, zDesiredWidth, panel.height);
	}

	private void SelectCreation(int zIndex)
	{
		UgcCreateHubIndividualCreationView creation = creationsListView.Value.Views[zIndex];
		string ugcId = creation.UgcId;
		SelectCreation(zIndex, ugcId);
	}

	private void SelectCreation(int zIndex, string zChallengeId)
	{
		SetIndex(zIndex);
		onNewUgcSelected.Trigger(new UgcCreateHubScreenSetChosenIndividualCreationEventArgs(zChallengeId));
	}

	private void SetIndex(int zIndex)
	{
		currentlySelectedUgcIndex = zIndex;
	}

	private void MoveScrollView(int zIndexToMoveTo)
	{
		// Determine the local positions
		Vector3 containerPos = creationsListView.Value.transform.localPosition;
		Vector3 nextPosition = creationsListView.Value.GetElementsPosition(zIndexToMoveTo);

		// Calculate the ScrollViews local position to see the selected UGC
		float xDistanceToNextCreation = containerPos.x + nextPosition.x;
		// The scroll view moves opposite to its content. A list at x 419 with an element at 1300
		// gives a target of -1719.
		float scrollPosition = -1 * xDistanceToNextCreation;

		Vector3 scrollPositionVector = scrollView.transform.localPosition;
		float scrollViewPos = scrollPositionVector.x;

		bool positionIsEqual = false;
		float scrollPositionDiff = scrollPosition - scrollViewPos;
		// Within 0.001 the target counts as reached, so easing stops without needing exact float
		// equality.
		if (Mathf.Abs(scrollPositionDiff) < 0.001f)
		{
			positionIsEqual = true;
		}

		if (positionIsEqual && !forceScrollViewMovement)
		{
			return;
		}

		if (forceScrollViewMovement)
		{
			scrollPositionVector.x = scrollPosition;
			forceScrollViewMovement = false;
		}
		else
		{
			scrollPositionVector.x = CalculateLerpAmount(scrollViewPos, scrollPosition);
		}
		
		scrollView.transform.localPosition = scrollPositionVector;
		UpdateScrollOffset(scrollPositionVector);
        scrollView.UpdateScrollbars();
	}

	private float CalculateLerpAmount(float zScrollXPosition, float zShouldX)
	{
		float desiredDistance = zShouldX - zScrollXPosition;
		float wantedDistance = Mathf.Abs(desiredDistance);
		
		float totalDistance = Mathf.Abs(zShouldX - currentScrollPos);
		// Example: at -500 with target -1000 after free movement ended at 0, wanted is 500 and
		// total is 1000, so percentLeft is 0.5.
		float percentLeft = wantedDistance / totalDistance;
		percentLeft = Mathf.Clamp01(percentLeft);
		
		float step = lerpSpeed * Time.deltaTime;
		// The curve is sampled at percentLeft scaled by lerpSpeed times frame time. Its value is
		// the fraction of the gap closed by this call.
		float magnitudeOfMove = scrollMovementCurve.Evaluate(percentLeft * step);

		float newX = Mathf.Lerp(zScrollXPosition, zShouldX, magnitudeOfMove);

		return newX;
	}

	private void UpdateScrollOffset(Vector3 zScrollPosition)
	{
		Vector2 clipOffset = scrollView.panel.clipOffset;
		Vector2 baseClipRegion = scrollView.panel.baseClipRegion;
		// The clip offset is set to the negated scroll x minus the clip region's x, so the visible
		// window follows the moved transform.
		clipOffset.x = -zScrollPosition.x - baseClipRegion.x;
		scrollView.panel.clipOffset = clipOffset;
	}

	private void CalculateCurrentVisibleUgc()
	{
		int viewCount = creationsListView.Value.Views.Count;
		int closestIndex = -1;
		float xDistanceToCenter = 10000; // Greater than than screen with guess
		Vector3 containerPos = creationsListView.Value.transform.localPosition;

		for (int i = 0; i < viewCount; i++)
		{
			Vector3 posOfCreation = creationsListView.Value.GetElementsPosition(i) + containerPos;
			float containerPosition = Mathf.Abs(scrollView.transform.localPosition.x);
			// This distance matches MoveScrollView's target, which places the scroll view at minus
			// the element's list-space x.
			float distance = Mathf.Abs(posOfCreation.x - containerPosition);
			
			// The closestIndex check makes the first element the starting candidate; an empty list
			// leaves -1.
			if (distance < xDistanceToCenter || closestIndex < 0)
			{
				closestIndex = i;
				xDistanceToCenter = distance;
			}
			
		}

		if (closestIndex != currentlySelectedUgcIndex)
		{
			// OnNewUgcSelected fires only when the nearest creation differs from the current
			// selection.
			SelectCreation(closestIndex);
		}
	}
}
