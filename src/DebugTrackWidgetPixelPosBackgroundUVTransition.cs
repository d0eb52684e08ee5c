/*
 * Makes the background follow a widget on screen. Each step reads the widget's screen position
 * through the main camera and passes the change since the previous step to MoveBackgroundRect.
 * Initialise records the position before the base setup runs, so the first offset is measured from
 * that point.
 */
using UnityEngine;


public class DebugTrackWidgetPixelPosBackgroundUVTransition : DebugTransition
{
	[SerializeField]
	private UIWidget widget;
	
	private Vector2 widgetPixelPos;
	
	
	public override void Initialise(bool zShouldBeActive)
	{
		widgetPixelPos = WidgetNGUIPosition(widget.transform);
		
		base.Initialise(zShouldBeActive);
	}
	
	protected override void ReflectTransitionProp()
	{
		Vector2 zNewWidgetPixelPos = WidgetNGUIPosition(widget.transform);
		// A widget moving from (100, 200) to (110, 190) gives an offset of (10, −10). The new
		// position is stored, so the next step passes only new movement.
		Vector2 zNGUIPositionOffset = zNewWidgetPixelPos - widgetPixelPos;
		widgetPixelPos = zNewWidgetPixelPos;
		
		SingletonMonoBehaviour<GuiBackgroundView>.Instance.MoveBackgroundRect(zNGUIPositionOffset);
	}
	
	private Vector2 WidgetNGUIPosition(Transform zWidget)
	{
		Vector3 zWidgetScreenPos = Camera.main.WorldToScreenPoint(zWidget.position);
		return new Vector2(zWidgetScreenPos.x, zWidgetScreenPos.y);
	}
}
