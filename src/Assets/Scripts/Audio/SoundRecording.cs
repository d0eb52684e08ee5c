/*
 * Tracks one microphone recording through recording, encoding and decoding, and exposes its bytes,
 * decoded samples, elapsed time and live input level. The constructor starts in RECORDING and
 * subscribes to the encoder's finished event. Encode chooses immediate or asynchronous encoding,
 * and the event handler then moves the state to FINISHED_ENCODING. Decode runs the encoder on the
 * bytes from GetSoundBytes and keeps its own separate state. The recording owns its clip and
 * encoder object, and Destroy releases both.
 */
using System;
using UnityEngine;

// Represents a sound recording created by SoundRecorder. Holds the metadata about
// the recording - duration, what it's encoded with, etc.
public class SoundRecording
{
	public enum eSoundRecordingEncodingState
	{
		NONE,
		RECORDING,
		NOT_RECORDING,
		ENCODING,
		FINISHED_ENCODING
	}

	public enum eSoundRecordingDecodingState
	{
		NONE,
		DECODING,
		FINISHED_DECODING
	}

	protected SoundRecording.eSoundRecordingEncodingState state;

	protected SoundRecording.eSoundRecordingDecodingState decodingState;

	protected AudioClip clip;

	protected AudioEncoder encoder;

	protected AudioUtil.eEncodingType encodingType;

	protected AudioUtil.eBitDepth bitDepth;

	protected AudioUtil.eBitRate bitRate;

	protected AudioUtil.eCodecType codecType;

	protected string deviceName;

	/// <summary>
	/// Upper bound on the samples inspected per level reading, and the size of the reusable buffer.
	/// </summary>
	private const int NORMALISE_FRAME_SAMPLE_SIZE = 660;

	protected float[] samples = new float[NORMALISE_FRAME_SAMPLE_SIZE];

	protected float normaliseMin;

	protected float normaliseMax;

	protected int lastSampleIndex;

	protected float recordingDuration;

	protected float currentSampleLevel;

	/// <summary>
	/// Loudest level seen over the whole recording, updated by each GetCurrentLevel call.
	/// </summary>
	protected float maxSampleValue;

	// Properties
	public SoundRecording.eSoundRecordingEncodingState State
	{
		get
		{
			return this.state;
		}
	}

	public SoundRecording.eSoundRecordingDecodingState DecodingState
	{
		get
		{
			return this.decodingState;
		}
	}

	public AudioClip Clip
	{
		get
		{
			return this.clip;
		}
	}

	public AudioUtil.eCodecType CodecType
	{
		get
		{
			return this.codecType;
		}
	}

	// Constructor
	public SoundRecording(AudioClip zClip, AudioEncoder zEncoder, AudioUtil.eEncodingType zEncodingType, AudioUtil.eBitDepth zBitDepth, AudioUtil.eBitRate zBitRate, AudioUtil.eCodecType zCodecType, string zDeviceName, float zNormaliseMin, float zNormaliseMax)
	{
		this.state = SoundRecording.eSoundRecordingEncodingState.RECORDING;
		this.clip = zClip;
		this.encoder = zEncoder;
		this.encodingType = zEncodingType;
		this.bitRate = zBitRate;
		this.codecType = zCodecType;
		this.bitDepth = zBitDepth;
		this.deviceName = zDeviceName;
		this.normaliseMin = zNormaliseMin;
		this.normaliseMax = zNormaliseMax;
		this.OnStartRecording();
	}

	// Virtual methods
	protected virtual void OnStartRecording()
	{
		this.encoder.OnEncodingFinished += new AudioEncoder.AudioEncoderFinishedDelegate(this.PostEncoding);
	}

	public virtual void Destroy()
	{
		UnityEngine.Object.Destroy(this.clip);
		UnityEngine.Object.Destroy(this.encoder.gameObject);
	}

	public virtual void StopRecording()
	{
		this.state = SoundRecording.eSoundRecordingEncodingState.NOT_RECORDING;
	}

	/// <summary>
	/// Duration grows only while RECORDING, so it stops as soon as StopRecording or Encode changes
	/// the state.
	/// </summary>
	public virtual void Update(float zDeltaT)
	{
		if (this.state == SoundRecording.eSoundRecordingEncodingState.RECORDING)
		{
			this.recordingDuration += zDeltaT;
		}
	}

	/// <summary>
	/// For an encoding type other than ASYNCHRONOUS or IMMEDIATE, the state still becomes ENCODING
	/// but no encoder call is made here.
	/// </summary>
	public virtual void Encode()
	{
		this.state = SoundRecording.eSoundRecordingEncodingState.ENCODING;
		AudioUtil.eEncodingType eEncodingType = this.encodingType;
		if (eEncodingType != AudioUtil.eEncodingType.ASYNCHRONOUS)
		{
			if (eEncodingType == AudioUtil.eEncodingType.IMMEDIATE)
			{
				this.encoder.EncodeNow(this.clip);
			}
		}
		else
		{
			this.encoder.EncodeAsync(this.clip);
		}
	}

	/// <summary>
	/// PostDecoding unsubscribes itself, so calling Decode again does not leave duplicate handlers.
	/// </summary>
	public void Decode()
	{
		this.encoder.OnDecodingFinished += new AudioEncoder.AudioEncoderFinishedDelegate(this.PostDecoding);
		this.decodingState = SoundRecording.eSoundRecordingDecodingState.DECODING;
		this.encoder.DecodeNow(this.GetSoundBytes());
	}

	// Public methods
	public virtual byte[] GetSoundBytes()
	{
		// Encoding types other than IMMEDIATE and ASYNCHRONOUS return the raw clip data at the
		// recording's bit depth; the two encoded types return the encoder's output.
		AudioUtil.eEncodingType eEncodingType = this.encodingType;
		if (eEncodingType != AudioUtil.eEncodingType.IMMEDIATE && eEncodingType != AudioUtil.eEncodingType.ASYNCHRONOUS)
		{
			return AudioUtil.GetAudioClipBytes(this.clip, this.bitDepth);
		}
		return this.encoder.GetEncodedBytes();
	}

	public virtual float[] GetClipFloats()
	{
		return this.encoder.GetDecodedFloats();
	}

	/// <summary>
	/// Measures the peak absolute amplitude of the newest samples the microphone has written. With
	/// the write position at 1000 and lastSampleIndex 0, the count of 1000 is capped at 660 and
	/// samples from index 340 are read. A position at or past the clip's end, or one not past
	/// lastSampleIndex, gives 0.
	/// </summary>
	public float GetCurrentLevel()
	{
		int position = Microphone.GetPosition(this.deviceName);
		if (position >= this.clip.samples)
		{
			return 0f;
		}
		if (position <= this.lastSampleIndex)
		{
			return 0f;
		}
		this.currentSampleLevel = 0f;
		int sampleCount = position - this.lastSampleIndex;
		sampleCount = Mathf.Min(NORMALISE_FRAME_SAMPLE_SIZE, sampleCount);
		this.clip.GetData(this.samples, position - sampleCount);
		for (int i = 0; i < sampleCount; i++)
		{
			this.currentSampleLevel = Mathf.Max(this.currentSampleLevel, Mathf.Abs(this.samples[i]));
		}
		this.maxSampleValue = Mathf.Max(this.currentSampleLevel, this.maxSampleValue);
		float result = this.Normalise(this.currentSampleLevel);
		// Clears the shared buffer so nothing from this reading remains for the next one.
		for (int j = 0; j < NORMALISE_FRAME_SAMPLE_SIZE; j++)
		{
			this.samples[j] = 0f;
		}
		return result;
	}

	public float GetCurrentDuration()
	{
		return this.recordingDuration;
	}

	// Private methods
	protected virtual void PostEncoding()
	{
		this.state = SoundRecording.eSoundRecordingEncodingState.FINISHED_ENCODING;
	}

	protected virtual void PostDecoding()
	{
		this.encoder.OnDecodingFinished -= new AudioEncoder.AudioEncoderFinishedDelegate(this.PostDecoding);
		this.decodingState = SoundRecording.eSoundRecordingDecodingState.FINISHED_DECODING;
	}

	/// <summary>
	/// InverseLerp over the current level: a level at or below normaliseMin gives 0 and one at or
	/// above normaliseMax gives 1, so with 0.1 and 0.5 a level of 0.3 gives 0.5.
	/// </summary>
	protected float Normalise(float zSample)
	{
		return Mathf.InverseLerp(this.normaliseMin, this.normaliseMax, this.currentSampleLevel);
	}
}
