/*
 * Adds zoom-sound signalling to a zoomable image. ApplyZoomChange raises UpdateZoomSoundEvent
 * whenever the base zoom status changes and resets a wait timer. RefreshView advances that timer
 * while active, and once it passes waitDuration with a zoom still in progress, the status drops to
 * NOT_ZOOMING and the event fires again. Releasing every pin always raises NOT_ZOOMING.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class TakePhotoCropZoomableImageView : GuiTextureZoomableImageView
{
	#region variables

	[SerializeField] private float waitDuration = 0f;

	private float currentZoomMultiplier;
	/// <summary>
	/// The status last sent through UpdateZoomSoundEvent; it is compared with the base status to
	/// avoid repeated events.
	/// </summary>
	private eZoomStatus zoomStatus;
	private float zoomWaitTimer;
	
	#endregion

	#region events
	
	private WrappedEvent<eZoomStatus> updateZoomSoundEvent = new WrappedEvent<eZoomStatus>();
	public IListenableEvent<eZoomStatus> UpdateZoomSoundEvent
	{
		get { return updateZoomSoundEvent; }
	}

	#endregion
	
	#region publicFunctions

	/// <summary>
	/// Refreshes the view.
	/// </summary>
	public void RefreshView(bool zIsActive)
	{
		if (zIsActive == false)
		{
			// An inactive view holds the timer at zero, so a pause cannot trigger the stop event
			// as soon as the view becomes active again.
			zoomWaitTimer = 0;
		}
		else
		{
			UpdateZoomLapsedTimer();
		}
	}

	#endregion
	
	#region privateFunctions
	
	protected override void ApplyZoomChange(float zZoomMultiplier)
	{
		base.ApplyZoomChange(zZoomMultiplier);
		
		if (zoomStatus != this.status)
		{
			zoomStatus = this.status;
			updateZoomSoundEvent.Trigger(zoomStatus);
		}
		// Every applied zoom restarts the wait, so the stop event only fires after a gap longer
		// than waitDuration.
		zoomWaitTimer = 0f;
	}

	/// <summary>
	/// Returns true and lowers currentZoomMultiplier when the given multiplier is below it;
	/// IsZoomingOut raises it the other way.
	/// </summary>
	private bool IsZoomingIn(float zZoomMult)
	{
		if (zZoomMult < currentZoomMultiplier)
		{
			currentZoomMultiplier = zZoomMult;
			return true;
		}
		return false;
	}

	private bool IsZoomingOut(float zZoomMult)
	{
		if (zZoomMult > currentZoomMultiplier)
		{
			currentZoomMultiplier = zZoomMult;
			return true;
		}
		return false;
	}
	
	protected override void HandleAllPinsReleased()
	{
		base.HandleAllPinsReleased();
		zoomStatus = eZoomStatus.NOT_ZOOMING;
		updateZoomSoundEvent.Trigger(zoomStatus);
	}

	private void UpdateZoomLapsedTimer()
	{
		zoomWaitTimer += Time.deltaTime;
		
		// For example, with waitDuration 0.2, a pinch that holds still for more than 0.2 seconds
		// of refreshes ends the zooming status and fires the event once.
		if (zoomWaitTimer > waitDuration && IsZooming())
		{
			zoomStatus = eZoomStatus.NOT_ZOOMING;
			updateZoomSoundEvent.Trigger(zoomStatus);
		}
	}

	private bool IsZooming()
	{
		if (zoomStatus == eZoomStatus.ZOOMING_IN)
		{
			return true;
		}

		if (zoomStatus == eZoomStatus.ZOOMING_OUT)
		{
			return true;
		}

		return false;
	}

	#endregion
}
