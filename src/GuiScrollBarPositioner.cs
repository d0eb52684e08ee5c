/*
 * Moves a scroll bar so it hugs one edge of a target widget, and can set its thickness. Each
 * subclass converts the overlap from the parent's local units to world units, then shifts the bar
 * by the world-space gap between the chosen edges. NGUI world corners run bottom-left, top-left,
 * top-right and bottom-right, which is how the corner indices pick the edges.
 */
using UnityEngine;

public abstract class GuiScrollBarPositioner : MonoBehaviour
{
	public abstract void RepositionScrollBar();
}

public class HorizontalScrollBarPositioner : GuiScrollBarPositioner
{
	public enum eSide
	{
		NONE,
		TOP,
		BOTTOM
	}

	[SerializeField]
	private eSide hug;
	[SerializeField]
	private UIWidgetTabMo targetWidget;
	[SerializeField]
	private UIWidget scrollBarWidget;
	[SerializeField]
	private int overlap;
	[SerializeField]
	private IntTabMo thicknessOverride;

	public override void RepositionScrollBar()
	{
		// A thickness of zero or less keeps the bar's current height.
		if(thicknessOverride.Value > 0)
		{
			scrollBarWidget.height = thicknessOverride.Value;
		}

		if (hug != eSide.NONE)
		{ PositionVertically(); }
	}

	void PositionVertically()
	{
		// Converts an overlap in parent-local units to world units, so a parent scale of 0.5 turns
		// 10 into 5.
		float overlapInPixels = scrollBarWidget.cachedTransform.parent.TransformVector(0, overlap, 0).y;

		switch (hug)
		{
			case eSide.BOTTOM:
				// This brings the bar's top edge to the target's bottom minus the overlap. For
				// example, with a target bottom of -1, a bar top of -0.8 and an overlap of 0.05,
				// the bar moves by -0.25, so its top ends at -1.05.
				float bottomOfTargetY = targetWidget.Value.worldCorners[0].y;
				float bottomOfScrollBarY = scrollBarWidget.worldCorners[1].y;
				float bottomDifference = bottomOfTargetY - bottomOfScrollBarY;
				bottomDifference -= overlapInPixels;
				scrollBarWidget.cachedTransform.position += new Vector3(0, bottomDifference, 0);
				break;

			case eSide.TOP:
				// This brings the bar's bottom edge to the target's top minus the overlap.
				float topOfTargetY = targetWidget.Value.worldCorners[1].y;
				float topOfScrollBarY = scrollBarWidget.worldCorners[0].y;
				float topDifference = topOfTargetY - topOfScrollBarY;
				topDifference -= overlapInPixels;
				scrollBarWidget.cachedTransform.position += new Vector3(0, topDifference, 0);
				break;
		}
	}
}

public class VerticalScrollBarPositioner : GuiScrollBarPositioner
{
	public enum eSide
	{
		NONE,
		LEFT,
		RIGHT
	}
	
	[SerializeField]
	private eSide hug;
	[SerializeField]
	private UIWidgetTabMo targetWidget;
	[SerializeField]
	private UIWidget scrollBarWidget;
	[SerializeField]
	private int overlap;
	[SerializeField]
	private IntTabMo thicknessOverride;
	
	public override void RepositionScrollBar()
	{
		// A thickness of zero or less keeps the bar's current width.
		if(thicknessOverride.Value > 0)
		{
			scrollBarWidget.width = thicknessOverride.Value;
		}

		if (hug != eSide.NONE)
		{ PositionHorizontally(); }
	}
	
	void PositionHorizontally()
	{
		float overlapInPixels = scrollBarWidget.cachedTransform.parent.TransformVector(overlap, 0, 0).x;

		switch (hug)
		{
			case eSide.LEFT:
				// This brings the bar's right edge to the target's left edge minus the overlap.
				float leftOfTargetX = targetWidget.Value.worldCorners[0].x;
				float leftOfScrollBarX = scrollBarWidget.worldCorners[2].x;
				float leftDifference = leftOfTargetX - leftOfScrollBarX;
				leftDifference -= overlapInPixels;
				scrollBarWidget.cachedTransform.position += new Vector3(leftDifference, 0, 0);
				break;

			case eSide.RIGHT:
				// This brings the bar's left edge to the target's right edge minus the overlap.
				float rightOfTargetX = targetWidget.Value.worldCorners[2].x;
				float rightOfScrollBarX = scrollBarWidget.worldCorners[0].x;
				float rightDifference = rightOfTargetX - rightOfScrollBarX;
				rightDifference -= overlapInPixels;
				scrollBarWidget.cachedTransform.position += new Vector3(rightDifference, 0, 0);
				break;
		}
	}
}
