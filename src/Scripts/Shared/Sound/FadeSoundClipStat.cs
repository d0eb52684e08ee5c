/// <summary>
/// Holds one fade on a clip playback: its direction, its target, its full duration and the volume
/// when it began. Callers advance the elapsed time through CurrentDuration, which starts at zero
/// and is the only value that changes after construction.
/// </summary>
public class FadeSoundClipStat
{
    public enum eFadeType { IN, OUT }

    private eFadeType fadeType;
    private SoundClipPlayback clipPlayback;
    private float currentDuration;
    private float fullDuration;
    private float startingVolume;

    public FadeSoundClipStat(eFadeType zFadeType, SoundClipPlayback zSoundClipPlayback, float zDuration, float zStartingVolume)
    {
        fadeType = zFadeType;
        clipPlayback = zSoundClipPlayback;
        fullDuration = zDuration;
        startingVolume = zStartingVolume;
    }

    public eFadeType FadeType { get { return fadeType; } }
    public SoundClipPlayback ClipPlayback { get { return clipPlayback; } }
    public float CurrentDuration { get { return currentDuration; } set { currentDuration = value; } }
    public float FullDuration { get { return fullDuration; } }
    public float StartingVolume { get { return startingVolume; } }
}
