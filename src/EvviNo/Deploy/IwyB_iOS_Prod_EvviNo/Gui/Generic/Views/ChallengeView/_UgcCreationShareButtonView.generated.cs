/*
 * At click time, measures the configured widget's screen rect and sends it in the event arguments.
 */
using UnityEngine;


public class UgcCreationShareButtonView : GuiGenericButtonView<ButtonWithRectClickedEventArgs>
{
	[SerializeField] private UIWidget widgetToSourceRectFrom;

	protected override ButtonWithRectClickedEventArgs BuildEventArgs()
	{
		Rect screenRect = NGUIHelper.MeasureScreenRect(widgetToSourceRectFrom);
		return new ButtonWithRectClickedEventArgs(screenRect);
	}
}
