/*
 * A size transition whose endpoints are read from two reference widgets. When a reference is
 * unset, it falls back to the inherited sizeOut or sizeIn.
 */
using UnityEngine;

public class NGUIWidgetSizeCopyTransitionActor : NGUIWidgetSizeTransitionActor
{
	[SerializeField]
	private UIWidget outWidget;

	[SerializeField]
	private UIWidget inWidget;

	/// <summary>
	/// Widget sizes are read on every call, so the tween follows a reference widget that resizes
	/// during the transition.
	/// </summary>
	protected override void GetFromTo(ref Vector2 from, ref Vector2 to)
	{
		switch (transition.State)
		{
			case TransitionState.eState.IN:
			default:
				if (outWidget != null)
				{
					from.x = outWidget.width;
					from.y = outWidget.height;
				}
				else
				{
					from = sizeOut;
				}

				if (inWidget != null)
				{
					to.x = inWidget.width;
					to.y = inWidget.height;
				}
				else
				{
					to = sizeIn;
				}

				break;
			case TransitionState.eState.OUT:
			// Going out swaps the ends: it runs from the in widget's size to the out widget's
			// size.
			case TransitionState.eState.TRANSITIONING_OUT:
				if (outWidget != null)
				{
					to.x = outWidget.width;
					to.y = outWidget.height;
				}
				else
				{
					to = sizeOut;
				}

				if (inWidget != null)
				{
					from.x = inWidget.width;
					from.y = inWidget.height;
				}
				else
				{
					from = sizeIn;
				}

				break;
		}
	}
}
