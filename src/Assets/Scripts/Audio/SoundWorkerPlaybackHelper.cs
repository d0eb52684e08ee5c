/*
 * Owns the pool of SoundClipPlayback objects, each wrapping an AudioSource cloned from a prefab
 * under this transform. A playback whose event is NONE is free. FindOrCreateClipPlayback reuses a
 * free playback of the right kind (pitched or plain) and creates a new one otherwise. The helper
 * also handles partial mute: while the exception list is non-empty, playing clips not in it are
 * muted on each refresh, and StopPartialMute unmutes them all.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SoundWorkerPlaybackHelper : MonoBehaviour
{
	[SerializeField]
	private AudioSource prefabAudioSource;

    private SoundDataManager    soundDataManager;

	private List<SoundClipPlayback> playingClips = new List<SoundClipPlayback>();
	public List<SoundClipPlayback> PlayingClips { get { return this.playingClips; } }

	private List<SoundEvent.eSoundEvent> partialMuteExceptions = new List<SoundEvent.eSoundEvent>();
	public List<SoundEvent.eSoundEvent> PartialMuteExceptions { get { return this.partialMuteExceptions; } }

	private void Awake()
	{
		this.soundDataManager = GetComponent<SoundDataManager>();
	}

	public void SetNewPartialMuteExceptions(List<SoundEvent.eSoundEvent> zExceptions)
	{
		this.ResetPartialMuteExceptions();
		// The caller's list is kept by reference, not copied, so a later reset clears that same
		// list object.
		this.partialMuteExceptions = zExceptions;
	}

	public void ResetPartialMuteExceptions()
	{
		this.partialMuteExceptions.Clear();
	}

	public void RefreshPartialMute()
	{
		// An empty exception list means partial mute is off, and no mute flags change.
		if (this.partialMuteExceptions.Count > 0)
		{
			foreach (SoundClipPlayback thisPlayingClip in this.playingClips)
			{
				// Exceptions are always unmuted, even if an earlier refresh muted them.
				if (this.partialMuteExceptions.Exists(x => x == thisPlayingClip.SoundEvent))
				{
					thisPlayingClip.AudioSource.mute = false;
					thisPlayingClip.SetPartialMutedStatus(eSoundPartialMuteStatus.EXCEPTION);
				}
				else if (thisPlayingClip.PartialMutedStatus == eSoundPartialMuteStatus.NOT_MUTED)
				{
					thisPlayingClip.AudioSource.mute = true;
					thisPlayingClip.SetPartialMutedStatus(eSoundPartialMuteStatus.MUTED);
				}
			}
		}
	}


	public void StopPartialMute()
	{
		// Every playback is reset, whatever its partial-mute status.
		foreach (SoundClipPlayback playingClip in this.playingClips)
		{
			if (playingClip.PartialMutedStatus != eSoundPartialMuteStatus.NOT_MUTED)
			{
				playingClip.SetPartialMutedStatus(eSoundPartialMuteStatus.NOT_MUTED);
			}

			if (playingClip.AudioSource.mute)
			{
				playingClip.AudioSource.mute = false;
			}
		}
	}

	public SoundClipPlayback FindClipPlayback(SoundEvent.eSoundEvent zSoundEvent)
	{
		// Returns the first match. Playing a plain sound again while it still plays takes a second
		// playback, and this lookup returns the first one.
		return this.playingClips.Find(x => x.SoundEvent == zSoundEvent);
	}

	public SoundClipPlayback FindClipPlayback(SoundEvent.eSoundEvent zSoundEvent, SoundData zSoundData)
	{
		// Pitched data searches only pitched playbacks. It prefers one already holding the data's
		// own event, so a playing pitched sound is reused and restarted, and otherwise takes one
		// holding zSoundEvent. Plain data takes the first playback of any kind holding
		// zSoundEvent.
		if (zSoundData is PitchSoundData)
		{
			List<SoundClipPlayback> basePitchClips = this.playingClips.FindAll(x => x is PitchSoundClipPlayback);

			SoundClipPlayback match = basePitchClips.Find(x => x.SoundEvent == zSoundData.SoundEvent);

			if (match == null)
			{
				match = basePitchClips.Find(x => x.SoundEvent == zSoundEvent);
			}

			return match;
		}
		else
		{
			return this.FindClipPlayback(zSoundEvent);
		}


	}

	public SoundClipPlayback FindOrCreateClipPlayback(SoundEvent.eSoundEvent zSoundEvent)
	{

		SoundData soundData = this.soundDataManager.GetSoundData(zSoundEvent);

		// Passing NONE means a pitched sound gets its own playing instance or a free pitched
		// playback, while a plain sound gets any free playback.
		SoundClipPlayback foundFirst = this.FindClipPlayback(SoundEvent.eSoundEvent.NONE, soundData);

		SoundClipPlayback clipPlayback = foundFirst;

		if (clipPlayback != null)
		{
			if (clipPlayback is PitchSoundClipPlayback)
			{
				if (soundData is PitchSoundData)
				{
					PitchSoundClipPlayback pitchPlayback = clipPlayback as PitchSoundClipPlayback;
					PitchSoundData pitchSoundData = soundData as PitchSoundData;

					pitchPlayback.PitchSetup(zSoundEvent, pitchSoundData.Type, pitchSoundData.LoopTimeInMs, pitchSoundData.MinPitch, pitchSoundData.MaxPitch);
					clipPlayback = pitchPlayback;
				}
				else
				{
					// A free pitched playback cannot be given plain data here, so a new plain
					// playback is created and the pitched one stays free in the pool.
					clipPlayback = this.CreateNewPlayback(clipPlayback, zSoundEvent, soundData);
				}
			}
			else
			{
				if (soundData is PitchSoundData)
				{
					PitchSoundData pitchData = soundData as PitchSoundData;
					clipPlayback = this.CreateNewPlayback(clipPlayback, zSoundEvent, pitchData);
				}
				else
				{
					// A free plain playback is reused by setting it up for the new event.
					clipPlayback.Setup(zSoundEvent, soundData.Type, soundData.LoopTimeInMs);
				}
			}

			return clipPlayback;
		}
		else
		{
			clipPlayback = this.CreateNewPlayback(clipPlayback, zSoundEvent, soundData);
			return clipPlayback;
		}
	}

	/// <summary>
	/// The incoming playback is not reused; it is replaced by a new object around a freshly cloned
	/// source.
	/// </summary>
	private SoundClipPlayback CreateNewPlayback(SoundClipPlayback zPlayback, SoundEvent.eSoundEvent zSoundEvent, SoundData zSoundData)
	{
		AudioSource newAudioSource = this.CloneNewSource();

		if (zSoundData is PitchSoundData)
		{
			PitchSoundData pitchData = zSoundData as PitchSoundData;
			// Looping is decided only when the source is created; reused playbacks keep the loop
			// setting they were created with.
			newAudioSource.loop = pitchData.Type == eSoundType.LOOPING;
			zPlayback = new PitchSoundClipPlayback(zSoundEvent, newAudioSource, pitchData.Type, pitchData.LoopTimeInMs, pitchData.MinPitch, pitchData.MaxPitch);
		}
		else
		{
			newAudioSource.loop = zSoundData.Type == eSoundType.LOOPING;
			zPlayback = new SoundClipPlayback(zSoundEvent, newAudioSource, zSoundData.Type, zSoundData.LoopTimeInMs);
		}

		// Every new playback joins the pool and can be reused later through its NONE event.
		this.playingClips.Add(zPlayback);

		return zPlayback;
	}

	private AudioSource CloneNewSource()
	{
		// Each clone is activated and parented under this helper with a reset local transform, so
		// it sits at the helper's position.
		GameObject source = Instantiate(this.prefabAudioSource.gameObject) as GameObject;
		AudioSource sourceComponent = source.GetComponent<AudioSource>();

		sourceComponent.gameObject.EnsureActive(true);

		sourceComponent.gameObject.transform.parent = this.transform;
		sourceComponent.transform.localPosition = Vector3.zero;
		sourceComponent.transform.localScale = Vector3.one;
		sourceComponent.transform.localRotation = Quaternion.identity;
		return sourceComponent;
	}

	public void EnsureClipReleased(SoundClipPlayback zClip)
	{
		// Setting NONE marks the playback as free, and clearing the clip drops the source's
		// reference to the AudioClip.
		zClip.SetSoundEvent(SoundEvent.eSoundEvent.NONE);
		zClip.AudioSource.clip = null;
	}
}
