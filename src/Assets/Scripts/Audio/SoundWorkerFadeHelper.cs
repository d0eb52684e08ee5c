/*
 * Runs volume fades for playbacks, keeping one entry per playback. Each frame it lerps from the
 * volume captured when the fade was added toward 1 (in) or 0 (out), weighted by the matching curve
 * at elapsed/duration progress. At the end of a fade-out it raises StopFadeSound, and every
 * finished entry is dropped after the loop.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundWorkerFadeHelper : MonoBehaviour
{

	[SerializeField]
	private AnimationCurve fadeOutCurve;
	[SerializeField]
	private AnimationCurve fadeInCurve;

	private List<FadeSoundClipStat> fadeClips = new List<FadeSoundClipStat>();


	private WrappedEvent<SoundClipPlayback> stopFadeSound = new WrappedEvent<SoundClipPlayback>();
	public IListenableEvent<SoundClipPlayback> StopFadeSound { get { return this.stopFadeSound; } }

	public void UpdateFadeSounds()
	{
		float deltaTime = Time.deltaTime;

		foreach (FadeSoundClipStat fadeStat in this.fadeClips)
		{
			fadeStat.CurrentDuration += deltaTime;
			// Progress is clamped, so overshooting on the last frame still gives the curve's value
			// at 1.
			float progress = Mathf.Clamp01(fadeStat.CurrentDuration / fadeStat.FullDuration);

			float currentVolume = fadeStat.StartingVolume;
			float targetVolume = 0f;
			float targetLerp = 0f;

			if (fadeStat.FadeType == FadeSoundClipStat.eFadeType.OUT)
			{
				targetVolume = 0f;
				targetLerp = this.fadeOutCurve.Evaluate(progress);
			}
			else if (fadeStat.FadeType == FadeSoundClipStat.eFadeType.IN)
			{
				targetVolume = 1f;
				targetLerp = this.fadeInCurve.Evaluate(progress);
			}

			// For example, fading out from 0.6 with the curve at 0.5 sets the volume to 0.3.
			float volumeToSet = Mathf.Lerp(currentVolume, targetVolume, targetLerp);
			fadeStat.ClipPlayback.AudioSource.volume = volumeToSet;

			if (fadeStat.CurrentDuration >= fadeStat.FullDuration && fadeStat.FadeType == FadeSoundClipStat.eFadeType.OUT)
			{
				this.stopFadeSound.Trigger(fadeStat.ClipPlayback);
			}
		}

		// Removal happens after the loop because changing a List during foreach throws.
		this.fadeClips.RemoveAll(x => x.CurrentDuration >= x.FullDuration);
	}

	public void AddToFadeClipList(FadeSoundClipStat.eFadeType zFadeType, SoundClipPlayback zClip, float zFadeDuration)
	{
		// A new fade replaces any running fade on the same playback, starting from its current
		// mid-fade volume.
		this.fadeClips.RemoveAll(x => x.ClipPlayback == zClip);
		this.fadeClips.Add(new FadeSoundClipStat(zFadeType, zClip, zFadeDuration, zClip.AudioSource.volume));
	}

	public bool FadeClipExists(SoundClipPlayback zPlayback)
	{
		if (this.fadeClips.Exists(x => x.ClipPlayback == zPlayback))
		{
			return true;
		}

		return false;
	}
}
