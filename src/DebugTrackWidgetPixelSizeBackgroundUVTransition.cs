/*
 * Scales the background in step with a widget's on-screen width. Each step divides the widget
 * width times this transform's x scale by the width stored last time. It passes that ratio to
 * ScaleBackgroundRect, with the widget's screen position as the pivot.
 */
using UnityEngine;


public class DebugTrackWidgetPixelSizeBackgroundUVTransition : DebugTransition
{
	[SerializeField]
	private UIWidget widget;
	
	private Vector2 widgetPixelSize;
	private bool firstupdatehack;
	
	[SerializeField]
	private bool dontInitialise; // ugly hack
	private bool ignoreNextUpdate; // ugly hack
	
	
	public override void Initialise(bool zShouldBeActive)
	{
		widgetPixelSize = new Vector2(widget.width, widget.height);
		// With dontInitialise set, the ReflectTransitionProp call made inside base Initialise
		// returns at once, so setup does no scaling.
		if(dontInitialise)
		{
			ignoreNextUpdate = true;
		}
		base.Initialise(zShouldBeActive);
		// Set after base Initialise, so the next step re-reads the widget's unscaled size as its
		// reference.
		firstupdatehack = true;
	}
	
	protected override void ReflectTransitionProp()
	{
		if(ignoreNextUpdate)
		{
			ignoreNextUpdate = false;
			return;
		}
		
		if(firstupdatehack)
		{
			widgetPixelSize = new Vector2(widget.width, widget.height);
			firstupdatehack = false;
		}
		
		Vector2 zNGUIPos = (Vector2)Camera.main.WorldToScreenPoint(widget.transform.position);
		
		Vector2 zWidgetScale = new Vector2(widget.width * transform.localScale.x, widget.height * transform.localScale.y);
		
		// A stored width of 200 and a widget 200 wide at x scale 1.1 give a factor of 1.1. The
		// stored width then becomes 220.
		float zFactor = zWidgetScale.x / widgetPixelSize.x;
		
		widgetPixelSize = zWidgetScale;
		
		SingletonMonoBehaviour<GuiBackgroundView>.Instance.ScaleBackgroundRect(zFactor, zNGUIPos);
	}
}
