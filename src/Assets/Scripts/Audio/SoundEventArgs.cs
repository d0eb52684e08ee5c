/*
 * Args for timeline-driven sounds, carrying an event and an action.
 */
using UnityEngine;

public class TimelineSoundEventArgs : SoundEventArgs
{
	public SoundEvent.eSoundEvent Sound { get; private set; }
	public eSoundAction SoundType { get; private set; }

	public TimelineSoundEventArgs(SoundEvent.eSoundEvent zSoundEvent, eSoundAction zSoundType)
	{
		this.Sound = zSoundEvent;
		this.SoundType = zSoundType;
	}

	/// <summary>
	/// Double dispatch: the handler's HandleEvent overload for this concrete type gets called.
	/// </summary>
	public override void PerformInputHandlerHandshake(SoundInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
