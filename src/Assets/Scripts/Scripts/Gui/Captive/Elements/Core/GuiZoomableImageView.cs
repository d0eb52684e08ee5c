/*
 * Maps touch pins from screen space into the texture's UV space so that pinches can zoom and drags
 * can pan the UITexture's uvRect. Pin changes from the base class are converted through widget
 * proportions and then across the current uvRect into texture coordinates, and the last converted
 * set is kept in insertedTexturePins. On each move, the old and new converted sets give a zoom
 * multiplier (two pins only) and a pan offset (matching pin counts). ApplyZoomChange and
 * ApplyPanChange only raise events here, so subclasses must override them to change uvRect.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// View that allows the user to zoom and pan on a widget with a UITexture.
/// </summary>
public class GuiZoomableImageView : GuiAbstractPinchableElementView
{
	[SerializeField] protected UITexture uiTexture = null;
	/// <summary>
	/// Restored onto the texture whenever the component is disabled, and read once to seed the
	/// default-zoom width.
	/// </summary>
	[SerializeField] protected Rect allowedAreaUVRect = new Rect(0f, 0f, 1f, 1f);
	[SerializeField] protected float minZoom = 1f;
	[SerializeField] protected float maxZoom = 3f;

	[SerializeField] private bool trackOutsideWidget = true;

	/// <summary>
	/// Pins from the previous pin event, in texture UV coordinates; each move is compared against
	/// these and they are then replaced.
	/// </summary>
	private List<Pin> insertedTexturePins = new List<Pin>();
	
	/// <summary>
	/// Set by CalculateZoomMultiplierFromPinMovement when two pins move apart or together, and
	/// reset when every pin is released; subclasses read it.
	/// </summary>
	protected eZoomStatus status = eZoomStatus.NOT_ZOOMING;

	/// <summary>
	/// Null until first read through UVRectWidthAtDefaultZoom, which fills it from
	/// allowedAreaUVRect.width; ForceSetUVRect overwrites it with the forced rect's width.
	/// </summary>
	private float? uvRectWidthAtDefaultZoom = null;

	private WrappedEvent<GuiZoomableImageEventArgs> visibleUVRectChangeEvent = new WrappedEvent<GuiZoomableImageEventArgs>();
	public IListenableEvent<GuiZoomableImageEventArgs> VisibleUVRectChangeEvent
	{
		get { return visibleUVRectChangeEvent; }
	}
	
	private WrappedEvent zoomAppliedEvent = new WrappedEvent();
	public IListenableEvent ZoomAppliedEvent
	{
		get { return zoomAppliedEvent; }
	}
	
	private WrappedEvent panAppliedEvent = new WrappedEvent();
	public IListenableEvent PanAppliedEvent
	{
		get { return panAppliedEvent; }
	}

	public Rect AllowedAreaUVRect
	{
		get { return allowedAreaUVRect; }
	}

	protected float UVRectWidthAtDefaultZoom
	{
		get
		{
			if(!uvRectWidthAtDefaultZoom.HasValue)
			{
				uvRectWidthAtDefaultZoom = allowedAreaUVRect.width;
			}

			return uvRectWidthAtDefaultZoom.Value;
		}
	}

	protected override void OnDisable()
	{
		base.OnDisable();

		// Discards any zoom or pan so the widget shows the full allowed area when it is next
		// enabled.
		uiTexture.uvRect = allowedAreaUVRect;
	}

	public virtual void ForceSetUVRect(Rect zNewUVRect)
	{
		uiTexture.uvRect = zNewUVRect;

		// The forced rect's width becomes the new reference for default zoom, so later zoom levels
		// are measured against it.
		uvRectWidthAtDefaultZoom = zNewUVRect.width;

		visibleUVRectChangeEvent.Trigger(new GuiZoomableImageEventArgs(uiTexture.uvRect));
	}
	
	protected override void HandleNumPinsChanged(List<Pin> zNewScreenPins)
	{
		base.HandleNumPinsChanged(zNewScreenPins);

		// A finger added or lifted changes the pin count, so the baseline is rebuilt to stop the
		// next move from comparing sets of different sizes.
		insertedTexturePins = GenerateTexturePins(zNewScreenPins, uiTexture, trackOutsideWidget);
	}
	
	protected override void HandlePinsMoved(List<Pin> zNewScreenPins)
	{
		base.HandlePinsMoved(zNewScreenPins);

		List<Pin> newInsertedTexturePins = GenerateTexturePins(zNewScreenPins, uiTexture, trackOutsideWidget);
		
		// This reads the current uvRect, so it has to run before the pan step below, which uses
		// pins converted after any zoom.
		float zoomMult = CalculateZoomMultiplierFromPinMovement(insertedTexturePins, newInsertedTexturePins);
		
		if(zoomMult != 1)
		{
			ApplyZoomChange(zoomMult);
			
			// ApplyZoomChange may have changed uvRect in a subclass, so the new screen pins are
			// mapped again; otherwise the zoom itself would be counted as pan.
			newInsertedTexturePins = GenerateTexturePins(zNewScreenPins, uiTexture, trackOutsideWidget);
		}

		// The old pins were mapped with the uvRect from before this move, while the new ones use
		// the uvRect after the zoom step, so the offset only captures the fingers' drift.
		Vector2 panMovement = CalculateTextureUVMovementFromPinMovement(insertedTexturePins, newInsertedTexturePins);
		
		if(panMovement != Vector2.zero)
		{
			ApplyPanChange(panMovement);
		}

		this.visibleUVRectChangeEvent.Trigger(new GuiZoomableImageEventArgs(uiTexture.uvRect));

		// Mapped once more after any pan so the next move starts from the uvRect as it now stands.
		insertedTexturePins = GenerateTexturePins(zNewScreenPins, uiTexture, trackOutsideWidget);
	}

	protected override void HandleAllPinsReleased()
	{
		base.HandleAllPinsReleased();
		
		insertedTexturePins.Clear();
		status = eZoomStatus.NOT_ZOOMING;
	}
	
	/// <summary>
	/// Overrides are expected to apply the multiplier to uvRect and call this base to raise
	/// ZoomAppliedEvent.
	/// </summary>
	protected virtual void ApplyZoomChange(float zZoomMultiplier)
	{
		this.zoomAppliedEvent.Trigger();
	}
	
	protected virtual void ApplyPanChange(Vector2 zTextureUVMovement)
	{
		this.panAppliedEvent.Trigger();
	}

	private Vector2 GetWorldPositionFromProportionInTexture(Vector2 zTextureProp)
	{
		Vector2 proportionInWidget = GetProportionInWidgetFromProportionInTexture(zTextureProp);

		// worldCorners[0] and [2] are taken as the widget's two opposite corners, and positions
		// are interpolated between them.
		Vector2 worldCornerOfWidget = (Vector2)uiTexture.worldCorners[0];
		Vector2 worldOppositeCornerOfWidget = (Vector2)uiTexture.worldCorners[2];

		float x = MoreMathf.Lerp(worldCornerOfWidget.x, worldOppositeCornerOfWidget.x, proportionInWidget.x, trackOutsideWidget);
		float y = MoreMathf.Lerp(worldCornerOfWidget.y, worldOppositeCornerOfWidget.y, proportionInWidget.y, trackOutsideWidget);

		return new Vector2(x, y);
	}

	private Vector2 GetProportionInWidgetFromProportionInTexture(Vector2 zTextureProp)
	{
		// Inverse of the mapping in GetProportionInTextureFromScreenPosition: a texture coordinate
		// at uvRect.xMin gives 0 and one at xMax gives 1.
		float x = MoreMathf.InverseLerp(uiTexture.uvRect.xMin, uiTexture.uvRect.xMax, zTextureProp.x, trackOutsideWidget);
		float y = MoreMathf.InverseLerp(uiTexture.uvRect.yMin, uiTexture.uvRect.yMax, zTextureProp.y, trackOutsideWidget);

		return new Vector2(x, y);
	}

	/// <summary>
	/// Returns old centre minus new centre in UV units; for example, a centre moving from (0.5,
	/// 0.5) to (0.6, 0.5) gives (-0.1, 0). A change in pin count gives zero.
	/// </summary>
	private static Vector2 CalculateTextureUVMovementFromPinMovement(List<Pin> zOldTexturePins, List<Pin> zNewTexturePins)
	{
		if(zOldTexturePins.Count != zNewTexturePins.Count)
		{
			return Vector2.zero;
		}
		
		Vector2 oldCentrePoint = CalculateCentrePointOfPins(zOldTexturePins);
		Vector2 newCentrePoint = CalculateCentrePointOfPins(zNewTexturePins);
			
		Vector2 move = (oldCentrePoint - newCentrePoint);
		
		return move;
	}

	/// <summary>
	/// Only a two-pin pinch yields a zoom; for example, a pin distance going from 0.2 to 0.3 gives
	/// 1.5 and ZOOMING_IN. Equal distances give 1 and leave status as it was, and a zero distance
	/// also gives 1, which avoids a division by zero.
	/// </summary>
	private float CalculateZoomMultiplierFromPinMovement(List<Pin> zOldTexturePins, List<Pin> zNewTexturePins)
	{
		if(zOldTexturePins.Count != 2 || zNewTexturePins.Count != 2)
		{
			return 1f;
		}
		
		float oldDistance = Vector2.Distance(zOldTexturePins[0].Position, zOldTexturePins[1].Position);
		float newDistance = Vector2.Distance(zNewTexturePins[0].Position, zNewTexturePins[1].Position);
		
		if(oldDistance == 0 || newDistance == 0)
		{
			return 1f;
		}
		
		if(newDistance > oldDistance)
		{
			status = eZoomStatus.ZOOMING_IN;
		}
		else if(newDistance < oldDistance)
		{
			status = eZoomStatus.ZOOMING_OUT;
		}

		float zoomMult = newDistance / oldDistance;

		return zoomMult;
	}
	
	/// <summary>
	/// Builds a new list each call and keeps each pin's SourceFingerId, so the stored baseline is
	/// never changed by the caller's screen pins.
	/// </summary>
	private static List<Pin> GenerateTexturePins(List<Pin> zScreenPins, UITexture zUITexture, bool zTrackOutsideWidget)
	{
		List<Pin> texturePins = new List<Pin>();

		foreach(Pin pin in zScreenPins)
		{
			Vector2 texturePosition = GetProportionInTextureFromScreenPosition(pin.Position, zUITexture, zTrackOutsideWidget);
			
			texturePins.Add(new Pin(pin.SourceFingerId, texturePosition));
		}

		return texturePins;
	}

	/// <summary>
	/// Screen position to widget proportion, then across the uvRect; with uvRect x from 0.25 to
	/// 0.75, a widget proportion of 0.5 gives 0.5 and a proportion of 0 gives 0.25.
	/// </summary>
	private static Vector2 GetProportionInTextureFromScreenPosition(Vector2 zScreenPosition, UITexture zUITexture, bool zTrackOutsideWidget)
	{
		Vector2 pos1 = GetProportionInWidgetFromScreenPosition(zScreenPosition, zUITexture, zTrackOutsideWidget);
		
		Rect uvRect = zUITexture.uvRect;

		float pos1x = MoreMathf.Lerp(uvRect.xMin, uvRect.xMax, pos1.x, zTrackOutsideWidget);
		float pos1y = MoreMathf.Lerp(uvRect.yMin, uvRect.yMax, pos1.y, zTrackOutsideWidget);

		return new Vector2(pos1x, pos1y);
	}

	private static Vector2 GetProportionInWidgetFromScreenPosition(Vector2 zScreenPosition, UIWidget zUIWidget, bool zTrackOutsideWidget)
	{
		Vector2 worldCornerOfWidget = (Vector2)zUIWidget.worldCorners[0];
		Vector2 worldOppositeCornerOfWidget = (Vector2)zUIWidget.worldCorners[2];

		// The widget corners are projected through Camera.main, so a scene with no main camera
		// tagged cannot convert pins.
		Vector2 screenCoordCornerOfWidget = (Vector2)Camera.main.WorldToScreenPoint(worldCornerOfWidget);
		Vector2 screenCoordOppositeCornerOfWidget = (Vector2)Camera.main.WorldToScreenPoint(worldOppositeCornerOfWidget);
		
		float x = MoreMathf.InverseLerp(screenCoordCornerOfWidget.x, screenCoordOppositeCornerOfWidget.x, zScreenPosition.x, zTrackOutsideWidget);
		float y = MoreMathf.InverseLerp(screenCoordCornerOfWidget.y, screenCoordOppositeCornerOfWidget.y, zScreenPosition.y, zTrackOutsideWidget);

		return new Vector2(x, y);
	}
}
