/*
 * Records microphone clips and hands each one to a SoundRecording that owns its own encoder
 * instance. StartNewRecording starts the microphone, clones the Opus or Speex encoder prefab and
 * appends a recording to the list. Update advances every recording each frame and starts encoding
 * once the microphone has stopped by itself. StopCurrentRecording and CancelCurrentRecording act
 * on the last recording in the list. Finished recordings are collected with
 * GetRecordingReadyForSending and released with RemoveAndDestroyRecording, and initialisation
 * waits until recording is permitted, being retried from Update and StartNewRecording.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Handles encoding and decoding of audio clips recorded using the microphone.
public class SoundRecorder : SingletonMonoBehaviour<SoundRecorder>
{
	// Configuration

	// Microphone settings
	[SerializeField]
	private AudioUtil.eBitDepth bitDepth;

	/// <summary>
	/// Length in seconds of the microphone clip; it is also the divisor when recording progress is
	/// computed.
	/// </summary>
	[SerializeField]
	private int maxRecordingDuration = 5;

	[SerializeField]
	private AudioUtil.eBitRate bitRate;

	[SerializeField]
	private AudioUtil.eSampleFrequency sampleFrequency;

	// Encoding settings
	[SerializeField]
	private AudioUtil.eEncodingType encodingType;

	[SerializeField]
	private int encodingQuality;

	[SerializeField]
	private bool useVAD = true;

	[SerializeField]
	private bool useVBR = true;

	// The clip is normalised based on these values. First, any sample with absolute amplitude less
	// than normaliseMin is discarded. Then, the remaining samples (which have absolute amplitude
	// between normaliseMin and normaliseMax), are scaled based on a linear mapping such that
	// normaliseMin goes to zero (0.0) and normaliseMax goes to max amplitude (1.0). All samples
	// with absolute amplitude greater than normaliseMax go to max amplitude (1.0).
	[SerializeField]
	private bool normaliseVolume = true;

	[SerializeField]
	private float normaliseMin;

	[SerializeField]
	private float normaliseMax;

	// Config for speex encoding
	[SerializeField]
	private SpeexAudioEncoder speexEncoderPrefab;

	// Config for opus encoding
	[SerializeField]
	private OpusAudioEncoder opusEncoderPrefab;

	// Delay added between recordings to prevent minimum time between chat messages being too short.
	[SerializeField]
	private float recordingDelayDuration;

	// When enabled, encoding runs concurrently with recording.
	// WARNING: Audio encoding is CPU intensive; may exceed CPU capacity when concurrent encoding is enabled.
	[SerializeField]
	private bool encodeConcurrently;

	/// <summary>
	/// Handed to ConcurrentSoundRecording when encodeConcurrently is set; it is read only in
	/// StartNewRecording.
	/// </summary>
	[SerializeField]
	private float concurrentRecordingEncodePeriod = 0.5f;

	/// <summary>
	/// Every live recording in creation order; the stop, cancel, progress and level methods treat
	/// the last entry as the current recording.
	/// </summary>
	private List<SoundRecording> recordings = new List<SoundRecording>();

	// Microphone device name in use.
	private string deviceName;

	/// <summary>
	/// Set only after CanStartRecording has passed and setup has run, so Initialise does its work a
	/// single time.
	/// </summary>
	private bool initialised;

	/// <summary>
	/// Starts true, so CodecType reports OPUS until Initialise replaces it with the result of
	/// OpusCodec.CheckCompatibility.
	/// </summary>
	private bool opusSupported = true;

	// Cheatable Properties
	public int SampleFrequency
	{
		get
		{
			return AudioUtil.ConvertToInt(this.sampleFrequency);
		}
	}

	/// <summary>
	/// Opus when the compatibility check passed, otherwise Speex; the same value picks the encoder
	/// prefab and is stored on each new recording.
	/// </summary>
	private AudioUtil.eCodecType CodecType
	{
		get
		{
			if (this.opusSupported)
			{
				return AudioUtil.eCodecType.OPUS;
			}
			return AudioUtil.eCodecType.SPEEX;
		}
	}

	/// <summary>
	/// Returns the prefab matching CodecType; the log-and-null branch is reached only for a codec
	/// value with no case here.
	/// </summary>
	private AudioEncoder EncoderPrefab
	{
		get
		{
			AudioUtil.eCodecType codecType = this.CodecType;
			switch (codecType)
			{
			case AudioUtil.eCodecType.OPUS:
				return this.opusEncoderPrefab;
			case AudioUtil.eCodecType.SPEEX:
				return this.speexEncoderPrefab;
			}
			UnityEngine.Debug.LogError("No encoder supported for codec: " + this.CodecType);
			return null;
		}
	}

	private void Start()
	{
		this.Initialise();
		StaticCheatObject.RegisterForCheat("Show Mic stat", new Action(this.ShowMicState), KeyCode.None);
	}

	private void ShowMicState()
	{
		if (SingletonMonoBehaviour<StateManager>.Instance.PermissionsState.IsMicAllowed)
		{
			return;
		}
	}

	/// <summary>
	/// Does nothing until CanStartRecording passes, which needs a detected microphone, mic
	/// permission and the post-recording delay to be over; Update calls this every frame until it
	/// succeeds. EnsureMicCapabilities receives sampleFrequency by reference, so the configured
	/// rate may be changed here before any recording uses it.
	/// </summary>
	private void Initialise()
	{
		if (this.initialised)
		{
			return;
		}
		if (!this.CanStartRecording())
		{
			return;
		}
		this.initialised = true;
		this.deviceName = MicrophoneUtil.DetectMicrophone();
		MicrophoneUtil.EnsureMicCapabilities(this.deviceName, ref this.sampleFrequency);
		StaticCheatObject.RegisterFloatSliderCheat("Audio/CompressionQuality", 1f, 10f, new Action<float>(this.SetCompressionQuality), new Func<float>(this.GetCompressionQuality));
		StaticCheatObject.RegisterFloatSliderCheat("Audio/NormaliseMax", 0f, 1f, new Action<float>(this.SetNormaliseMax), new Func<float>(this.GetNormaliseMax));
		StaticCheatObject.RegisterBooleanToggleCheat("Audio/EncodeConcurrently", new Action<bool>(this.SetConcurrent), new Func<bool>(this.GetConcurrent), KeyCode.None);
		StaticCheatObject.RegisterEnumSliderCheat("Audio/EncodingBitrate", typeof(AudioUtil.eBitRate), new Action<Enum>(this.SetBitRate), new Func<Enum>(this.GetBitRate), KeyCode.None);
		StaticCheatObject.RegisterEnumSliderCheat("Audio/EncodingSampleFrequency", typeof(AudioUtil.eSampleFrequency), new Action<Enum>(this.SetSampleFrequency), new Func<Enum>(this.GetSampleFrequency), KeyCode.None);
		StaticCheatObject.RegisterEnumSliderCheat("Audio/EncodingTime", typeof(AudioUtil.eEncodingType), new Action<Enum>(this.SetEncodingType), new Func<Enum>(this.GetEncodingType), KeyCode.None);
		this.opusSupported = OpusCodec.CheckCompatibility();
	}

	private Enum GetBitRate()
	{
		return this.bitRate;
	}

	private void SetBitRate(Enum zBR)
	{
		this.bitRate = (AudioUtil.eBitRate)zBR;
	}

	private Enum GetSampleFrequency()
	{
		return this.sampleFrequency;
	}

	private void SetSampleFrequency(Enum zSF)
	{
		this.sampleFrequency = (AudioUtil.eSampleFrequency)zSF;
	}

	private Enum GetEncodingType()
	{
		return this.encodingType;
	}

	private void SetEncodingType(Enum zET)
	{
		this.encodingType = (AudioUtil.eEncodingType)zET;
	}

	private bool GetConcurrent()
	{
		return this.encodeConcurrently;
	}

	private void SetConcurrent(bool zC)
	{
		this.encodeConcurrently = zC;
	}

	/// <summary>
	/// UpdateRecording must neither add nor remove recordings, because changing a List while the
	/// foreach enumerates it throws.
	/// </summary>
	private void Update()
	{
		if (!this.initialised)
		{
			this.Initialise();
		}
		foreach (SoundRecording zRecording in this.recordings)
		{
			this.UpdateRecording(zRecording);
		}
	}

	/// <summary>
	/// Only the RECORDING state acts. When the microphone is no longer running, for example because
	/// the clip reached maxRecordingDuration, the recording is stopped and encoded. Encode moves it
	/// out of RECORDING, so this happens once per recording.
	/// </summary>
	private void UpdateRecording(SoundRecording zRecording)
	{
		zRecording.Update(Time.deltaTime);
		SoundRecording.eSoundRecordingEncodingState state = zRecording.State;
		if (state != SoundRecording.eSoundRecordingEncodingState.RECORDING)
		{
			if (state == SoundRecording.eSoundRecordingEncodingState.ENCODING)
			{
			}
			else if (state == SoundRecording.eSoundRecordingEncodingState.FINISHED_ENCODING)
			{
			}
		}
		else if (!MicrophoneUtil.IsMicrophoneRecording(this.deviceName))
		{
			zRecording.StopRecording();
			zRecording.Encode();
		}
	}

	/// <summary>
	/// Rejects the error and no-microphone detection states and missing mic permission before the
	/// time check. A NONE detection state passes here, though StartNewRecording rejects it.
	/// </summary>
	public bool CanStartRecording()
	{
		if (MicrophoneUtil.MicrophoneDetectionState == MicrophoneUtil.eMicrophoneDetection.ERROR || MicrophoneUtil.MicrophoneDetectionState == MicrophoneUtil.eMicrophoneDetection.NO_MIC)
		{
			return false;
		}
		if (!SingletonMonoBehaviour<StateManager>.Instance.PermissionsState.IsMicAllowed)
		{
			return false;
		}
		return this.IsRecordingDelayOver();
	}

	/// <summary>
	/// Treats TimeSinceLastRecorded as a time stamp. With a value of 10 and a
	/// recordingDelayDuration of 2, recording is allowed once Time.time exceeds 12.
	/// </summary>
	public bool IsRecordingDelayOver()
	{
		ChatLogState chatLogState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChatLogState;
		float timeSinceLastRecorded = chatLogState.TimeSinceLastRecorded;
		float nextAllowedTime = timeSinceLastRecorded + this.recordingDelayDuration;
		return Time.time > nextAllowedTime;
	}

	/// <summary>
	/// True if any recording is in ENCODING; every entry is checked.
	/// </summary>
	public bool IsEncoding()
	{
		bool result = false;
		foreach (SoundRecording soundRecording in this.recordings)
		{
			if (soundRecording.State == SoundRecording.eSoundRecordingEncodingState.ENCODING)
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Each call clones a fresh encoder under this game object and passes the settings by value, so
	/// values changed later through the cheats apply only to later recordings.
	/// </summary>
	public void StartNewRecording()
	{
		if (!SingletonMonoBehaviour<StateManager>.Instance.PermissionsState.IsMicAllowed)
		{
			return;
		}
		if (!this.initialised)
		{
			this.Initialise();
		}
		MicrophoneUtil.eMicrophoneDetection microphoneDetectionState = MicrophoneUtil.MicrophoneDetectionState;
		switch (microphoneDetectionState)
		{
		case MicrophoneUtil.eMicrophoneDetection.NONE:
		case MicrophoneUtil.eMicrophoneDetection.ERROR:
		case MicrophoneUtil.eMicrophoneDetection.NO_MIC:
			return;
		}
		// The clip does not loop and is maxRecordingDuration seconds long; a null clip ends the
		// call before any encoder is created.
		AudioClip audioClip = MicrophoneUtil.StartMicrophone(this.deviceName, false, this.maxRecordingDuration, this.SampleFrequency);
		if (audioClip == null)
		{
			return;
		}
		AudioEncoder audioEncoder = this.EncoderPrefab.gameObject.InstantiateClone<AudioEncoder>(base.gameObject);
		audioEncoder.Setup(this.SampleFrequency, (int)this.bitDepth, (int)this.bitRate, this.maxRecordingDuration, this.encodingQuality, this.useVBR, this.useVAD, this.normaliseVolume);
		if (!this.encodeConcurrently)
		{
			SoundRecording recording = new SoundRecording(audioClip, audioEncoder, this.encodingType, this.bitDepth, this.bitRate, this.CodecType, this.deviceName, this.normaliseMin, this.normaliseMax);
			this.recordings.Add(recording);
		}
		else
		{
			ConcurrentSoundRecording concurrentRecording = new ConcurrentSoundRecording(audioClip, audioEncoder, this.encodingType, this.bitDepth, this.bitRate, this.CodecType, this.deviceName, this.normaliseMin, this.normaliseMax, this.concurrentRecordingEncodePeriod);
			this.recordings.Add(concurrentRecording);
		}
	}

	/// <summary>
	/// Ending the microphone and then encoding the last recording puts that recording into
	/// ENCODING, so UpdateRecording will not also stop and encode it.
	/// </summary>
	public void StopCurrentRecording()
	{
		Microphone.End(this.deviceName);
		this.PostRecording();
	}

	/// <summary>
	/// Returns the earliest finished recording in list order, or null. It stays in the list until
	/// RemoveAndDestroyRecording is called.
	/// </summary>
	public SoundRecording GetRecordingReadyForSending()
	{
		foreach (SoundRecording soundRecording in this.recordings)
		{
			if (soundRecording.State == SoundRecording.eSoundRecordingEncodingState.FINISHED_ENCODING)
			{
				return soundRecording;
			}
		}
		return null;
	}

	/// <summary>
	/// Stops the microphone and drops the last recording together with its clip and encoder.
	/// </summary>
	public void CancelCurrentRecording()
	{
		Microphone.End(this.deviceName);
		SoundRecording last = ListUtil.GetLast<SoundRecording>(this.recordings);
		this.RemoveAndDestroyRecording(last);
	}

	/// <summary>
	/// An empty list makes this a no-op; otherwise the recording is removed and its clip and
	/// encoder object are destroyed.
	/// </summary>
	public void RemoveAndDestroyRecording(SoundRecording zRecording)
	{
		if (this.recordings.Count <= 0)
		{
			return;
		}
		this.recordings.Remove(zRecording);
		zRecording.Destroy();
	}

	public bool IsRecording()
	{
		return MicrophoneUtil.IsMicrophoneRecording(this.deviceName);
	}

	/// <summary>
	/// Elapsed time of the last recording divided by maxRecordingDuration and clamped to 0..1, so
	/// 2.5 seconds of a 5 second limit gives 0.5.
	/// </summary>
	public float GetCurrentRecordingProportionalProgress()
	{
		SoundRecording last = ListUtil.GetLast<SoundRecording>(this.recordings);
		if (last == null)
		{
			return 0f;
		}
		float progress = last.GetCurrentDuration() / (float)this.maxRecordingDuration;
		return Mathf.Clamp01(progress);
	}

	/// <summary>
	/// Returns 0 with no recordings; otherwise returns the last recording's normalised peak level.
	/// </summary>
	public float GetCurrentRecordingLevel()
	{
		SoundRecording last = ListUtil.GetLast<SoundRecording>(this.recordings);
		if (last == null)
		{
			return 0f;
		}
		return last.GetCurrentLevel();
	}

	private void PostRecording()
	{
		SoundRecording last = ListUtil.GetLast<SoundRecording>(this.recordings);
		if (last == null)
		{
			return;
		}
		last.Encode();
	}

	/// <summary>
	/// The slider spans 1 to 10 and the value is rounded to the nearest integer, so 6.4 becomes 6.
	/// </summary>
	private void SetCompressionQuality(float zQual)
	{
		this.encodingQuality = Mathf.RoundToInt(zQual);
	}

	private float GetCompressionQuality()
	{
		return (float)this.encodingQuality;
	}

	private void SetNormaliseMax(float zValue)
	{
		this.normaliseMax = zValue;
	}

	private float GetNormaliseMax()
	{
		return this.normaliseMax;
	}
}
