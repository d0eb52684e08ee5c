/*
 * Singleton entry point that wraps a sound request in an event-args object and passes it to the
 * serialized EventProcessorSystem. HandleSound also carries a sound action; PlaySound carries only
 * the event.
 */
using UnityEngine;

public class SoundCallback : SingletonMonoBehaviour<SoundCallback>
{

	[SerializeField]
	private EventProcessorSystem eventProcessorSystem;

    public void HandleSound(SoundEvent.eSoundEvent zSoundEvent, eSoundAction zSoundType)
    {
		var args = new TimelineSoundEventArgs(zSoundEvent, zSoundType);
		this.eventProcessorSystem.HandleReceivedEvent(args);
    }

	public void PlaySound(SoundEvent.eSoundEvent zSoundEvent)
	{
		var args = new AnimationSoundEventArgs(zSoundEvent);
		this.eventProcessorSystem.HandleReceivedEvent(args);
	}
}
