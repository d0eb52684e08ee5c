/*
 * Extends a clip playback with a minimum and maximum pitch. PitchSetup reconfigures a reused
 * instance: the base Setup resets the source's loop, volume, pitch and mute, and then the new
 * range is stored. The class only stores the range and never sets the source's pitch from it.
 */
using System;
using UnityEngine;

[Serializable]
public class PitchSoundClipPlayback : SoundClipPlayback
{
    private float minPitch;
    private float maxPitch;

    public PitchSoundClipPlayback(SoundEvent.eSoundEvent zSoundEvent, AudioSource zAudioSource, eSoundType zType, int zLoopTimeInMs, float zMinPitch, float zMaxPitch) : base(zSoundEvent, zAudioSource, zType, zLoopTimeInMs)
    {
        minPitch = zMinPitch;
        maxPitch = zMaxPitch;
    }

    public float MinPitch { get { return minPitch; } }
    public float MaxPitch { get { return maxPitch; } }

    public void PitchSetup(SoundEvent.eSoundEvent zEvent, eSoundType zType, int zLoopTimeInMs,float zMinPitch, float zMaxPitch)
    {
        Setup(zEvent, zType, zLoopTimeInMs);

        minPitch = zMinPitch;
        maxPitch = zMaxPitch;
    }
}
