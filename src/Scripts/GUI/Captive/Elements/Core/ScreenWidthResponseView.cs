/*
 * Resizes a widget to the measured screen width less an inset on each side, capped at maxWidth.
 */
using UnityEngine;

public class ScreenWidthResponseView : MonoBehaviour
{
	[SerializeField]
	private UIWidget widget = null;
	[SerializeField]
	private UIPanel fullScreenPanel = null;
	[SerializeField]
	private Transform overrideFrameOfReference = null;
	[SerializeField]
	private int insetFromEdges = 10;
	[SerializeField]
	private int maxWidth = 1000;

	public void RefreshView()
	{
		if(widget != null)
		{
			int desiredWidth = CalculateDesiredWidgetWidth();

			// Writes only on a change, since setting width on the widget may trigger its own
			// update.
			if(desiredWidth != widget.width)
			{
				widget.width = desiredWidth;
			}
		}
	}

	private int CalculateDesiredWidgetWidth()
	{
		float width = MeasureScreenWidth();

		// For example, a measured width of 800 with an inset of 10 gives 780; a width of 1200
		// gives 1180, which is capped to 1000.
		int widthInset = Mathf.RoundToInt(width - (insetFromEdges * 2));

		return Mathf.Min(widthInset, maxWidth);
	}

	private float MeasureScreenWidth()
	{
		Transform frameOfReference;

		if (overrideFrameOfReference != null)
		{
			frameOfReference = overrideFrameOfReference.transform;
		}
		else
		{
			// With no override, the measurement is taken in the space of the widget's parent
			// transform.
			frameOfReference = widget.cachedTransform.parent;
		}

		float width = GuiLayoutHelper.MeasureScreenWidth(fullScreenPanel, frameOfReference);

		return width;
	}
}
