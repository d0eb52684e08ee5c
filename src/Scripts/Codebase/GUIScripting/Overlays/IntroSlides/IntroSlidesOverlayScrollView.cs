/*
 * Drives the intro strip's scroll position and turns finished drags into next or previous
 * requests. BeforeFirstRefresh snaps to slide 0 and turns dragging back on. After that, each
 * RefreshView eases the strip toward the state's slide while no drag is in progress and records
 * the direction during a drag. Once the drag ends, it raises ChangedIndexEvent if the drag went
 * far enough, in the right way, and the helper allows the move. MoveToSlide raises EndSlideShow
 * once, and turns dragging off, when the helper reports the last slide.
 */
using UnityEngine;

public class IntroSlidesOverlayScrollView : MonoBehaviour
{
	[SerializeField]
	private float diffLimit;

	[SerializeField]
	private float lerpSpeed;

	private IntroSlidesOverlayViewHelper helper;

	private GuiScrollView scrollView;

	private int currentIndex;

	private eDragDirection currentDragDirection;

	private WrappedEvent<IntroSlidesOverlayButtonClickedEventArgs> changeIndexEvent = new WrappedEvent<IntroSlidesOverlayButtonClickedEventArgs>();

	protected WrappedEvent endSlideShow = new WrappedEvent();

	/// <summary>
	/// False from the first refresh of a drag until the drag ends, so an unchanged index does not
	/// pull the strip back while the user drags.
	/// </summary>
	private bool canMoveToIndex = true;

	private bool endSlideShowTriggered;

	public IListenableEvent<IntroSlidesOverlayButtonClickedEventArgs> ChangedIndexEvent { get { return changeIndexEvent; } }

	public IListenableEvent EndSlideShow { get { return endSlideShow; } }

	void Awake()
	{
		helper = GetComponent<IntroSlidesOverlayViewHelper>();
		scrollView = GetComponentInChildren<GuiScrollView>();
	}

	public void BeforeFirstRefresh()
	{
		var dragScrollRI = GetComponentInChildren<GuiDragScrollRemoteInteractiveElement>();
		dragScrollRI.EnableInteractivity();

		currentIndex = 0;
		endSlideShowTriggered = false;
		var panelPos = -helper.GetSlidePos(currentIndex);
		MoveToSlide(panelPos);
	}


	public void RefreshView(int zCurrentIndex)
	{
		scrollView.DisableSpring();

		if (canMoveToIndex || currentIndex != zCurrentIndex)
		{
			LerpToSlide(zCurrentIndex);
			// currentIndex is updated only after the lerp, so the end check inside MoveToSlide
			// sees the previous index until the next refresh.
			currentIndex = zCurrentIndex;
		}

		if (scrollView.isDragging)
		{
			canMoveToIndex = false;
			CalculateDirection();
		}

		if (!scrollView.isDragging)
		{
			ManageIndexChange(zCurrentIndex);
		}
	}

	private void CalculateDirection()
	{
		// Negative x momentum maps to RIGHT (next) and positive to LEFT (previous); exactly zero
		// keeps the last recorded direction.
		if (scrollView.currentMomentum.normalized.x < 0)
		{
			currentDragDirection = eDragDirection.RIGHT;
		}
		else if (scrollView.currentMomentum.normalized.x > 0)
		{
			currentDragDirection = eDragDirection.LEFT;
		}
	}

	private void ManageIndexChange(int zCurrentIndex)
	{
		canMoveToIndex = true;

		if (currentDragDirection == eDragDirection.NONE)
			return;

		var direction = currentDragDirection;
		// The direction is used up here, so one drag yields at most one index change.
		currentDragDirection = eDragDirection.NONE;

		if (!CanMove(zCurrentIndex, direction))
			return;

		if (direction == eDragDirection.RIGHT)
		{
			changeIndexEvent.Trigger(new IntroSlidesOverlayButtonClickedEventArgs(IntroSlidesOverlayButtonClickedEventArgs.eType.NEXT));
		}
		else if (direction == eDragDirection.LEFT)
		{
			changeIndexEvent.Trigger(new IntroSlidesOverlayButtonClickedEventArgs(IntroSlidesOverlayButtonClickedEventArgs.eType.PREVIOUS));
		}
	}

	private void LerpToSlide(int zCurrentIndex)
	{
		var targetPos = -helper.GetSlidePos(zCurrentIndex);

		if (targetPos == scrollView.transform.localPosition)
		{
			return;
		}

		// Each refresh covers a fraction of the remaining gap: at deltaTime 0.016 and lerpSpeed 10
		// the strip moves 16 percent of it. Vector3.Lerp clamps the fraction to 1, so a large pace
		// snaps straight to the target.
		var pace = Time.deltaTime * lerpSpeed;
		var newPos = Vector3.Lerp(scrollView.transform.localPosition, targetPos, pace);
		MoveToSlide(newPos);
	}

	private void MoveToSlide(Vector3 zSlidePos)
	{
		scrollView.transform.localPosition = zSlidePos;

		var clipOffset = scrollView.panel.clipOffset;
		clipOffset.x = zSlidePos.x;
		scrollView.panel.clipOffset = clipOffset;

		if (!endSlideShowTriggered && helper.ReachedLastSlide(currentIndex))
		{
			endSlideShowTriggered = true;
			endSlideShow.Trigger();
			var dragScrollRI = GetComponentInChildren<GuiDragScrollRemoteInteractiveElement>();
			dragScrollRI.DisableInteractivity();
		}
	}

	private bool CanMove(int zCurrentIndex, eDragDirection zDragDirection)
	{
		// With diffLimit 100 and a target x of -1234, a release at -1300 is 66 away and stays put.
		// A release at -1400 is 166 away, and for RIGHT it ends left of the target, so the move
		// goes ahead.
		var targetPos = -helper.GetSlidePos(zCurrentIndex);
		var currentPos = scrollView.transform.localPosition;

		if (!HasMovedEnough(targetPos, currentPos))
			return false;

		if (!ShouldMoveInDirection(targetPos, currentPos, zDragDirection))
			return false;

		if (zDragDirection == eDragDirection.RIGHT && !helper.CanMoveNext(zCurrentIndex))
			return false;

		if (zDragDirection == eDragDirection.LEFT && !helper.CanMovePrevious(zCurrentIndex))
			return false;

		return true;
	}

	private bool HasMovedEnough(Vector3 zStartingPos, Vector3 zEndPos)
	{
		var distance = Mathf.Abs(zEndPos.x - zStartingPos.x); 

		if (distance > diffLimit)
			return true;

		return false;
	}

	private bool ShouldMoveInDirection(Vector3 zStartingPos, Vector3 zEndPos, eDragDirection zDragDirection)
	{
		// Rejects drags that ended on the side of the target opposite their direction: RIGHT needs
		// the strip at or left of the target, and LEFT needs it at or right of it.
		if (zEndPos.x > zStartingPos.x && zDragDirection == eDragDirection.RIGHT)
			return false;

		if (zEndPos.x < zStartingPos.x && zDragDirection == eDragDirection.LEFT)
			return false;

		return true;
	}

	private enum eDragDirection
	{
		NONE,

		RIGHT,
		LEFT
	}
}
