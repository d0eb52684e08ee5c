/*
 * Two small records used by SoundDataManager. SoundInfo pairs a sound event with one streamed
 * clip. RandomSoundStats remembers the last random index picked for an event, so the next pick can
 * differ. Apart from SetLastIndex, neither record changes after construction.
 */
using UnityEngine;

public class SoundInfo
{
    private AudioClip audioclip;
    private SoundEvent.eSoundEvent soundEvent;

    public SoundInfo(SoundEvent.eSoundEvent zSoundEvent, AudioClip zClip)
    {
        soundEvent = zSoundEvent;
        audioclip = zClip;
    }

    public AudioClip AudioClip { get { return audioclip; } }
    public SoundEvent.eSoundEvent ClipSoundEvent { get { return soundEvent; } }
}

public class RandomSoundStats
{
    private SoundEvent.eSoundEvent soundEvent;
    private int lastIndex;

    public RandomSoundStats(SoundEvent.eSoundEvent zSoundEvent, int zIndex)
    {
        soundEvent = zSoundEvent;
        lastIndex = zIndex;
    }

    public SoundEvent.eSoundEvent SoundEvent { get { return soundEvent; } }

    public void SetLastIndex(int zIndex)
    {
        lastIndex = zIndex;
    }

    /// <summary>
    /// Example: when the last pick is 2, a candidate of 2 returns false and forces a redraw, while
    /// 0 returns true.
    /// </summary>
    public bool IsDifferentIndex(int zIndex)
    {
        return lastIndex != zIndex;
    }
}
