/*
 * Moves the background rect along with a widget. Initialise stores the widget's screen position
 * from the main camera. Each proportion update sends the change since the last position to the
 * background view and keeps the new position as the reference.
 */
using UnityEngine;
using JetBrains.Annotations;

public class TrackWidgetPixelPosBackgroundUVTransitionActor : TransitionActor
{
	[SerializeField]
	private UIWidget widget;

	private Vector2 widgetPixelPos;

	public override void Initialise(bool zShouldBeActive)
	{
		widgetPixelPos =  WidgetNGUIPosition(widget.transform);
		base.Initialise(zShouldBeActive);
	}

	protected override void HandleTransitionProportionChange(float zProportion)
	{
		Vector2 newPixelPos = WidgetNGUIPosition(widget.transform);
		// For example, (100,50) followed by (120,50) moves the background by (20,0).
		Vector2 positionChange = newPixelPos - widgetPixelPos;
		widgetPixelPos = newPixelPos;

		SingletonMonoBehaviour<GuiBackgroundView>.Instance.MoveBackgroundRect(positionChange);

	}
		
	private Vector2 WidgetNGUIPosition(Transform zWidget)
	{
		Vector3 pos = Camera.main.WorldToScreenPoint(zWidget.position);
		return new Vector2(pos.x, pos.y);
	}

	protected override bool IsTargetNull()
	{
		return widget == null;
	}
}
