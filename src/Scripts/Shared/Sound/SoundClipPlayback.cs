/*
 * Pairs one AudioSource with the sound event it currently plays, along with the sound type, loop
 * time, pause status and partial-mute status. The source is fixed at construction, while the event
 * and settings can be replaced later, so one instance can be reused for different sounds. Setup is
 * the full reset path and SetSoundEvent is the narrow one.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundClipPlayback
{
    protected SoundEvent.eSoundEvent soundEvent;
    protected AudioSource audioSource;
    protected eSoundType type;
    protected int looptimeInMs;

    protected eSoundPauseAction pauseStatus;
    protected eSoundPartialMuteStatus partiallyMutedStatus;

    /// <summary>
    /// This constructor leaves the type at its default enum value and the loop time at 0.
    /// </summary>
    public SoundClipPlayback(SoundEvent.eSoundEvent zEvent, AudioSource zAudioSource)
    {
        soundEvent = zEvent;
        audioSource = zAudioSource;
        pauseStatus = eSoundPauseAction.UNPAUSE;
        partiallyMutedStatus = eSoundPartialMuteStatus.NOT_MUTED;
    }

    public SoundClipPlayback(SoundEvent.eSoundEvent zEvent, AudioSource zAudioSource, eSoundType zType, int zLoopTimeInMs)
    {
        soundEvent = zEvent;
        audioSource = zAudioSource;
        type = zType;
        looptimeInMs = zLoopTimeInMs;
        pauseStatus = eSoundPauseAction.UNPAUSE;
        partiallyMutedStatus = eSoundPartialMuteStatus.NOT_MUTED;
    }

    public SoundEvent.eSoundEvent SoundEvent
    {
        get { return soundEvent; }
    }
    
    public AudioSource AudioSource
    {
        get { return audioSource; }
    }

    public eSoundType SoundType { get { return type; } }
    public int LoopTimeInMs { get { return looptimeInMs; } }
    public eSoundPauseAction PauseStatus { get { return pauseStatus; } }
    public eSoundPartialMuteStatus PartialMutedStatus { get { return partiallyMutedStatus; } }

    /// <summary>
    /// Changes only the event and leaves the source settings and status flags untouched, unlike
    /// Setup.
    /// </summary>
    public void SetSoundEvent(SoundEvent.eSoundEvent zEvent)
    {
        soundEvent = zEvent;
    }

    public void Setup(SoundEvent.eSoundEvent zEvent, eSoundType zType, int zLoopTimeInMs)
    {
        soundEvent = zEvent;
        type = zType;
        looptimeInMs = zLoopTimeInMs;

        // The source loops only for LOOPING sounds. Volume and pitch go back to 1 and mute is
        // cleared, so any value left by an earlier fade, pitch change or mute is discarded.
        audioSource.loop = type == eSoundType.LOOPING;
        audioSource.volume = 1f;
        audioSource.pitch = 1f;

        audioSource.mute = false;

        // Both status flags are reset together with the source, so a reused playback starts
        // unpaused and not muted.
        pauseStatus = eSoundPauseAction.UNPAUSE;
        partiallyMutedStatus = eSoundPartialMuteStatus.NOT_MUTED;
    }

    /// <summary>
    /// Only records the status; nothing in this class pauses or unpauses the AudioSource.
    /// </summary>
    public void SetPauseStatus(eSoundPauseAction zPauseStatus)
    {
        pauseStatus = zPauseStatus;
    }

    public void SetPartialMutedStatus(eSoundPartialMuteStatus zStatus)
    {
        partiallyMutedStatus = zStatus;
    }
}
