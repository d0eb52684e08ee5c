/*
 * Relays the timer overlay's end-of-timer signal as stop requests for the drawing timer sounds.
 */
using UnityEngine;

public class TimerDisplayOverlayUserInputRelayer : GuiUserInputRelayer<TimerDisplayOverlayDeviceSpecificUserInputs, TimerDisplayOverlaySharedUserInputs>
{
	#region Unity lifecycle
	/// <summary>
	/// Handlers are registered in Awake, so SharedInputs and its overlayView must already be
	/// assigned when the component wakes.
	/// </summary>
	protected void Awake()
	{
		this.RegisterHandlers();
	}
	#endregion


	#region Private and protected methods
	private void RegisterHandlers()
	{
		TimerDisplayOverlaySharedUserInputs sharedInputs = this.SharedInputs;
		sharedInputs.overlayView.EndSound.RegisterListener(HandleEndOfTimer);
	}

	/// <summary>
	/// Fires when the overlay's EndSound event triggers; each call sends one stop request for the
	/// main timer sound and one for the tick sound.
	/// </summary>
	private void HandleEndOfTimer()
	{
		this.userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.PASS_PLAY_DRAWING_TIMER_MAIN, eSoundAction.STOP));
		this.userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.PASS_PLAY_DRAWING_TIMER_TICK, eSoundAction.STOP));
	}		
	#endregion
}
