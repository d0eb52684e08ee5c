/*
 * Sound transition actor whose sound is chosen from JokerEarnedSoundHelper by the mode set in the
 * inspector.
 */
using UnityEngine;
public class JokerEarnedSoundTransitionActor : SoundTransitionActor
{
    [SerializeField]    private eMode mode;

    protected override SoundEvent.eSoundEvent Sound
    {
        get
        {
            switch (mode)
            {
                case eMode.SLIDE_IN:
                // NONE and any unlisted value fall through to the slide-in sound.
                default:
                    return JokerEarnedSoundHelper.GetJokerSlideInSound();
                case eMode.SLIDE_OUT:
                    return JokerEarnedSoundHelper.GetJokerAddedSound();
                case eMode.ADDED:
                    return JokerEarnedSoundHelper.GetJokerSlideOutSound();
            }
        }
    }

    public enum eMode
    {
        NONE,
        SLIDE_IN,
        SLIDE_OUT,
        ADDED
    }
}
