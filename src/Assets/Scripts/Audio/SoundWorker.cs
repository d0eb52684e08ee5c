/*
 * Plays, stops, pauses, fades and pitches sounds keyed by SoundEvent, using sibling components.
 * SoundDataManager loads clips, SoundWorkerPlaybackHelper owns the pool of AudioSource playbacks,
 * and SoundWorkerFadeHelper animates volume. Each frame, Update advances fades, releases any
 * unpaused playback whose source has stopped, then applies global mute from app state and any
 * partial mute. A playback is released by setting its event to NONE, which makes it free for
 * reuse. When a fade-out completes, the fade helper's StopFadeSound event calls StopSource.
 * Pointer positions from an eraser stroke are also checked here to decide when to play the erase
 * sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundWorker : MonoBehaviour
{
    [SerializeField]
    private TextAsset audioFile;

    private SoundController controller;

    private SoundDataManager soundDataManager;
    private SoundWorkerPlaybackHelper playbackHelper;
    private SoundWorkerFadeHelper fadeHelper;

    private DrawingActivityState currentDrawingState;

    private void Awake()
    {
        // SoundDataManager, SoundWorkerPlaybackHelper and SoundWorkerFadeHelper must be on this
        // same GameObject, or the GetComponent calls return null and later calls fail.
        this.controller = new SoundController();
        this.soundDataManager = GetComponent<SoundDataManager>();
        this.soundDataManager.Setup(this.audioFile);

        this.playbackHelper = GetComponent<SoundWorkerPlaybackHelper>();
        this.fadeHelper = GetComponent<SoundWorkerFadeHelper>();
        // This registration is what ends a fade-out: the fade helper fires the event at full
        // duration, and StopSource stops and releases the playback.
        this.fadeHelper.StopFadeSound.RegisterListener(this.StopSource);

        // Mathf.Cos takes radians; the cosine is computed once here so each eraser move only
        // compares a dot product. The default 2.09 rad gives a cosine of about -0.5.
        this.rubberAngleThresholdCosine = Mathf.Cos(this.rubberAngleThreshold);

        // The angle slider spans 1 to 3 radians and the speed slider 20 to 300 units per position
        // update.
        StaticCheatObject.RegisterFloatSliderCheat("Sound/RubberAngleThreshold", 1f, 3f, this.SetRubberAngleThreshold, this.GetRubberAngleThreshold);
        StaticCheatObject.RegisterFloatSliderCheat("Sound/RubberSpeedThreshold", 20f, 300f, this.SetRubberSpeedThreshold, this.GetRubberSpeedThreshold);
    }

    private void SetRubberAngleThreshold(float zAngle)
    {
        this.rubberAngleThreshold = zAngle;
        // The cosine is recomputed together with the angle so the two never drift apart.
        this.rubberAngleThresholdCosine = Mathf.Cos(this.rubberAngleThreshold);
    }

    private float GetRubberAngleThreshold()
    {
        return this.rubberAngleThreshold;
    }

    private void SetRubberSpeedThreshold(float zAngle)
    {
        this.rubberSpeedThreshold = zAngle;
    }

    private float GetRubberSpeedThreshold()
    {
        return this.rubberSpeedThreshold;
    }

    private void Update()
    {
        this.fadeHelper.UpdateFadeSounds();

        foreach (SoundClipPlayback currentPlaying in this.playbackHelper.PlayingClips)
        {
            // NONE marks a free playback. Paused sources report isPlaying as false, so they are
            // skipped here to keep Update from releasing them.
            if (currentPlaying.SoundEvent == SoundEvent.eSoundEvent.NONE || currentPlaying.PauseStatus == eSoundPauseAction.PAUSE)
            {
                continue;
            }

            AudioSource source = currentPlaying.AudioSource;

            if (!source.isPlaying)
            {
                // A source that has stopped by itself, such as a finished one-shot clip, is handed
                // back to the pool here.
                this.EnsureClipReleased(currentPlaying);
            }
        }

        this.ManageFullMute();
        this.ManagePartialMute();
    }

    public void SetMute(bool zMute)
    {
        this.controller.SetMuteState(zMute);
    }

    public void StartPartialMute(List<SoundEvent.eSoundEvent> zExceptions)
    {
        this.playbackHelper.SetNewPartialMuteExceptions(zExceptions);
    }


    public void EndPartialMute()
    {
        this.playbackHelper.ResetPartialMuteExceptions();
        this.playbackHelper.StopPartialMute();
    }

    public void PlaySound(SoundEvent.eSoundEvent zSoundEvent, float zDelay = 0f, float zFadeDuration = 0f)
    {
        // NONE is the free-slot marker in the pool, so it is never played.
        if (zSoundEvent == SoundEvent.eSoundEvent.NONE)
        {
            return;
        }

        SoundClipPlayback clipPlayback = this.playbackHelper.FindOrCreateClipPlayback(zSoundEvent);

        AudioClip clip = this.soundDataManager.LoadClip(zSoundEvent);

        if (clip == null)
        {
            return;
        }

        clipPlayback.AudioSource.clip = clip;
        // The time is reset because a reused source may still hold the position from its previous
        // clip.
        clipPlayback.AudioSource.time = 0f;

        // A zero delay starts at once; otherwise PlayDelayed waits zDelay seconds.
        if (zDelay == 0)
        {
            clipPlayback.AudioSource.Play();
        }
        else
        {
            clipPlayback.AudioSource.PlayDelayed(zDelay);
        }

        this.controller.SoundStarted(zSoundEvent);

        if (zFadeDuration > 0f)
        {
            // The fade helper records the source's current volume as its start, so zeroing it
            // first makes the fade run from 0 up to 1.
            clipPlayback.AudioSource.volume = 0;
            this.fadeHelper.AddToFadeClipList(FadeSoundClipStat.eFadeType.IN, clipPlayback, zFadeDuration);
        }
    }

    public void PlaySoundAtProp(SoundEvent.eSoundEvent zSoundEvent, float zProp, float zFadeDuration = 0f)
    {
        SoundClipPlayback clipPlayback = this.playbackHelper.FindOrCreateClipPlayback(zSoundEvent);

        AudioClip clip = this.soundDataManager.LoadClip(zSoundEvent);

        if (clip == null)
        {
            return;
        }

        clipPlayback.AudioSource.clip = clip;

        float totalLength = clipPlayback.AudioSource.clip.length;
        // zProp is a fraction of the clip length: 0.25 of a 4-second clip starts playback at 1
        // second.
        float t = zProp * totalLength;

        clipPlayback.AudioSource.time = t;
        clipPlayback.AudioSource.Play();
        this.controller.SoundStarted(zSoundEvent);

        if (zFadeDuration > 0f)
        {
            clipPlayback.AudioSource.volume = 0;
            this.fadeHelper.AddToFadeClipList(FadeSoundClipStat.eFadeType.IN, clipPlayback, zFadeDuration);
        }
    }

    public void StopSound(SoundEvent.eSoundEvent zSoundEvent, float zFadeDuration = 0f)
    {
        SoundClipPlayback clip = this.playbackHelper.FindClipPlayback(zSoundEvent);

        if (clip != null)
        {
            // For a fade-out, stopping is deferred: the fade helper raises StopFadeSound at the
            // end, which calls StopSource. An unknown or free event does nothing.
            if (zFadeDuration > 0f)
            {
                this.fadeHelper.AddToFadeClipList(FadeSoundClipStat.eFadeType.OUT, clip, zFadeDuration);
            }
            else
            {
                this.StopSource(clip);
            }
        }
    }

    public void PauseSound(SoundEvent.eSoundEvent zSoundEvent)
    {
        SoundClipPlayback clip = this.playbackHelper.FindClipPlayback(zSoundEvent);

        if (clip != null)
        {
            clip.AudioSource.Pause();
            // The PAUSE status keeps Update from treating the now non-playing source as finished
            // and releasing it.
            clip.SetPauseStatus(eSoundPauseAction.PAUSE);
        }
    }

    public void UnPauseSound(SoundEvent.eSoundEvent zSoundEvent)
    {
        SoundClipPlayback clip = this.playbackHelper.FindClipPlayback(zSoundEvent);

        if (clip != null)
        {
            clip.AudioSource.UnPause();
            // UNPAUSE lets Update release the source again once it finishes.
            clip.SetPauseStatus(eSoundPauseAction.UNPAUSE);
        }
    }

    public void UpdateSoundPitchAndVolume(SoundEvent.eSoundEvent zSoundEvent, float zPitchProportion, float zVolume)
    {
        this.UpdateSoundPitch(zSoundEvent, zPitchProportion);

        // Only pitched playbacks respond; a plain playback or a missing event leaves volume
        // unchanged.
        PitchSoundClipPlayback clip = this.playbackHelper.FindClipPlayback(zSoundEvent) as PitchSoundClipPlayback;
        if (clip == null)
        {
            return;
        }

        // While a fade is running the fade helper controls the volume, so the passed volume is
        // ignored until the fade ends.
        if (this.fadeHelper.FadeClipExists(clip))
        {
            return;
        }

        clip.AudioSource.volume = zVolume;
    }

    public void LoadClip(SoundEvent.eSoundEvent zSoundEvent)
    {
        // Loads the clip ahead of time and discards the result, so a later PlaySound does not have
        // to load it first.
        this.soundDataManager.LoadClip(zSoundEvent);
    }

    public void UpdateRubberMovementPosition(Vector2 zPosition)
    {
        this.ShouldPlayRubberSound(zPosition);
    }

    public void StopRubberMovement()
    {
        // Zeroing lastPos makes the next position count as the first sample of a new stroke.
        this.lastPos = Vector2.zero;
        this.lastDirection = Vector2.zero;
    }

    private void UpdateSoundPitch(SoundEvent.eSoundEvent zSoundEvent, float zPitchProportion)
    {
        PitchSoundClipPlayback clip = this.playbackHelper.FindClipPlayback(zSoundEvent) as PitchSoundClipPlayback;

        if (clip == null)
        {
            return;
        }

        // Mathf.Lerp clamps the proportion to 0..1: with MinPitch 0.8, MaxPitch 1.2 and proportion
        // 0.5 the pitch is 1.0.
        float targetPitch = Mathf.Lerp(clip.MinPitch, clip.MaxPitch, zPitchProportion);
        clip.AudioSource.pitch = targetPitch;
    }

    public void ReloadStreamAudio()
    {
    }

    private void EnsureClipReleased(SoundClipPlayback zClip)
    {
        // The controller is told first, because the release below overwrites the playback's event
        // with NONE.
        this.controller.SoundFinished(zClip.SoundEvent);

        this.playbackHelper.EnsureClipReleased(zClip);
    }

    private void StopSource(SoundClipPlayback zClip)
    {
        zClip.AudioSource.Stop();
        this.EnsureClipReleased(zClip);
    }

    private void ManageFullMute()
    {
        bool shouldMute = StateManager.Instance.AppState.SoundState.Muted;
        // AudioListener.volume is global, so the mute flag in app state silences every source,
        // including partial-mute exceptions.
        AudioListener.volume = (shouldMute) ? 0 : 1;
    }


    private void ManagePartialMute()
    {
        this.playbackHelper.RefreshPartialMute();
    }

    /// <summary>
    /// Eraser tracking state; a zero vector means no previous sample or direction.
    /// </summary>
    private Vector2 lastDirection = Vector2.zero;
    private Vector2 lastPos = Vector2.zero;
    private float rubberAngleThresholdCosine;
    [SerializeField]
    private float rubberAngleThreshold = 2.09f;
    [SerializeField]
    private float rubberSpeedThreshold = 100f;

    private void ShouldPlayRubberSound(Vector2 zCurrentPos)
    {
        // A zero lastPos is treated as no previous sample, so a sample exactly at the origin also
        // only seeds the position.
        if (this.lastPos == Vector2.zero)
        {
            this.lastPos = zCurrentPos;
            return;
        }

        Vector2 motion = new Vector2(zCurrentPos.x - this.lastPos.x, zCurrentPos.y - this.lastPos.y);
        float mag = motion.magnitude;

        // Speed here is distance moved since the previous call, not per second. Only moves longer
        // than the threshold (default 100) are checked for a direction change.
        if (mag > this.rubberSpeedThreshold)
        {
            this.ManageRubberSound(zCurrentPos, motion);
        }

        // The previous direction is stored negated, and it is updated even for moves too short to
        // check.
        this.lastDirection = -(motion.normalized);
        this.lastPos = zCurrentPos;
    }

    private void ManageRubberSound(Vector2 zCurrentPos, Vector2 zCurrentDirection)
    {
        Vector2 normalized = zCurrentDirection;
        normalized = normalized.normalized;

        float dot = Vector2.Dot(this.lastDirection, normalized);

        // Because lastDirection is negated, dot equals minus the cosine of the turn angle. With
        // the default cosine of about -0.5, the sound plays when the new motion is within roughly
        // 60 degrees of the previous one. When lastDirection is zero, dot is 0 and nothing plays.
        if (dot < this.rubberAngleThresholdCosine)
        {
            this.PlaySound(SoundEvent.eSoundEvent.START_DRAW_ERASE);
        }
    }
}
