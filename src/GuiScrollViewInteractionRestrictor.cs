/*
 * Blocks interaction with every child except drag-scroll elements while the linked scroll view is
 * dragging or still moving, and otherwise defers to the base rules.
 */
using UnityEngine;

public class GuiScrollViewInteractionRestrictor : GuiInteractiveElementViewContainer
{
	[SerializeField]
	private GuiScrollView scrollView;
	
	private float momentumMagnitudeEndOfLastFrame;
	
	protected virtual void LateUpdate()
	{
		// Sampling in LateUpdate means the check uses the momentum from the end of the previous
		// frame.
		momentumMagnitudeEndOfLastFrame = scrollView.currentMomentum.magnitude;
	}
	
	protected override bool IsChildInteractionBlocked(IGuiInteractiveElement zChild)
	{
		bool scrollViewIsMoving = CheckIfScrollViewIsMoving();
		
		bool childIsDragScroll = zChild is GuiDragScrollRemoteInteractiveElement;
		
		if (scrollViewIsMoving && !childIsDragScroll)
		{
			return true;
		}

		return base.IsChildInteractionBlocked(zChild);
	}
	
	const float IS_DRAGGING_THRESHOLD = 0.001f;
	
	bool CheckIfScrollViewIsMoving()
	{
		// Momentum above 0.001 counts as moving, so a view that is coasting after release still
		// blocks taps.
		bool isDragging = momentumMagnitudeEndOfLastFrame > IS_DRAGGING_THRESHOLD;

		return scrollView.isDragging || isDragging;
	}
}
