/*
 * Defines the shared contract for codec components. Subclasses implement setup, encoding and
 * decoding, and store their results in encodedBytes or decodedFloats. They then call the protected
 * callbacks, which raise the finished events that listeners subscribe to, and listeners read the
 * results back through the getters.
 */
using UnityEngine;

public abstract class AudioEncoder : MonoBehaviour
{
	public event AudioEncoder.AudioEncoderFinishedDelegate OnEncodingFinished;

	public event AudioEncoder.AudioEncoderFinishedDelegate OnDecodingFinished;

	public bool IsEncoding
	{
		get
		{
			bool flag = true;
			return this.isEncoding == flag;
		}
	}

	public abstract bool IsAvailable { get; }

	public abstract void EncodeAsync(AudioClip clip);

	public abstract void EncodeAsync(float[] samples);

	public abstract void EncodeNow(AudioClip clip);

	public abstract void EncodeNow(float[] samples);

	public abstract void DecodeNow(byte[] bytes);

	public abstract void Destroy();

	public abstract void Setup(int zSampleRate, int zBitDepth, int zBitRate, float zRecordingTime, int zQualityLevel, bool zUseVBR, bool zUseVAD, bool zNormalise);

	protected abstract void OnCodecFinishedEncoding();

	protected abstract void OnCodecFinishedDecoding();

	public int GetEncodedSize()
	{
		// Throws NullReferenceException if called before a subclass has assigned encodedBytes.
		return this.encodedBytes.Length;
	}

	public byte[] GetEncodedBytes()
	{
		return this.encodedBytes;
	}

	public float[] GetDecodedFloats()
	{
		return this.decodedFloats;
	}

	protected void FinishedEncodingCallback()
	{
		// An event with no subscribers is null, so this check stops an unobserved encode from
		// throwing.
		if (this.OnEncodingFinished != null)
		{
			this.OnEncodingFinished();
		}
	}

	protected void FinishedDecodingCallback()
	{
		if (this.OnDecodingFinished != null)
		{
			this.OnDecodingFinished();
		}
	}

	protected float recordingLength;

	protected byte[] encodedBytes;

	protected float[] decodedFloats;

	protected bool isEncoding;

	protected bool normaliseSamples = true;

	public delegate void AudioEncoderFinishedDelegate();
}
