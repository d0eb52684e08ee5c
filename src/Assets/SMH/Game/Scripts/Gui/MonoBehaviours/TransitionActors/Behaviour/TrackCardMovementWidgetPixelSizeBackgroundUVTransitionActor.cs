/*
 * Scales the background rect in step with the on-screen size of the movement widget's target
 * widget. Each update divides the widget's current scaled pixel width by the stored one and passes
 * that ratio, with the widget's screen position, to the background view. The flags either skip the
 * first update after Initialise or re-read the size on it.
 */
using UnityEngine;
using JetBrains.Annotations;

public class TrackCardMovementWidgetPixelSizeBackgroundUVTransitionActor : TransitionActor
{
	[SerializeField]
	private CardEntryScreenDetachedCardMovementWidget movementWidget;

	private Vector2 widgetPixelSize;

	private bool firstupdatehack = false;

	[SerializeField]
	private bool dontInitialise = false;

	private bool ignoreNextUpdate = false;

	protected UIWidget Widget
	{
		get { return movementWidget.TargetWidget; }
	}

	private Vector3 WidgetScale
	{
		get { return Widget.transform.localScale; }
	}

	public override void Initialise(bool zShouldBeActive)
	{
		widgetPixelSize = new Vector2(Widget.width * WidgetScale.x, Widget.height * WidgetScale.y);

		if(dontInitialise)
		{
			ignoreNextUpdate = true;
		}

		base.Initialise(zShouldBeActive);
		firstupdatehack = true;
	}

	protected override void HandleTransitionProportionChange(float zProportion)
	{
		if(ignoreNextUpdate)
		{
			ignoreNextUpdate = false;
			return;
		}

		if (firstupdatehack)
		{
			// Refreshing the stored size here makes the first processed update pass a scale of 1.
			widgetPixelSize = new Vector2(Widget.width * WidgetScale.x, Widget.height * WidgetScale.y);
			firstupdatehack = false;
		}
		Vector2 pixelPos = Camera.main.WorldToScreenPoint(Widget.transform.position);
		Vector2 newWidgetPixelSize = new Vector2(Widget.width * WidgetScale.x, Widget.height * WidgetScale.y);

		// Only the width is compared. For example, a stored width of 200 and a new width of 300
		// give 1.5. The new width then becomes the reference, so each scale is relative to the
		// previous update.
		float sizeScale = (newWidgetPixelSize.x / widgetPixelSize.x);
		widgetPixelSize = newWidgetPixelSize;

		SingletonMonoBehaviour<GuiBackgroundView>.Instance.ScaleBackgroundRect(sizeScale, pixelPos);
	}

	protected override bool IsTargetNull()
	{
		return movementWidget.TargetWidget == null;
	}
}
