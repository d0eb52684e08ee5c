/*
 * Setup builds a mono encoder and decoder at one sample rate, and Encode and Decode then convert
 * whole buffers in one call. Encode cuts the samples into frames of m_sampleRate / 50 samples and
 * joins the length-prefixed packets into EncodedBytes. Decode walks those prefixes back into
 * DecodedFloats. Both run synchronously and raise their finished event before returning. m_busy,
 * read by IsAvailable, is true only during a call. Setup must run first, because Encode and Decode
 * use the codecs it makes.
 */
using System;
using System.Collections.Generic;
using Concentus;
using Concentus.Enums;

// Opus voice codec (Concentus). Encoded stream: 20 ms mono packets, each as a 2-byte little-endian length then the packet.
[Serializable]
public class OpusCodec
{
	public delegate void CodecFinishedDelegate();

	public event CodecFinishedDelegate OnEncodingFinished;
	public event CodecFinishedDelegate OnDecodingFinished;

	/// <summary>
	/// Largest single Opus packet in bytes; it sizes every packet buffer, so the 2-byte length
	/// prefix always fits.
	/// </summary>
	private const int MAX_PACKET_BYTES = 1275;

	private IOpusEncoder m_encoder;
	private IOpusDecoder m_decoder;
	private int m_sampleRate = 16000;
	private bool m_busy;

	public byte[] EncodedBytes { get; private set; }
	public float[] DecodedFloats { get; private set; }

	public bool IsAvailable
	{
		get { return !m_busy; }
	}

	public static bool CheckCompatibility()
	{
		try
		{
			using (IOpusEncoder encoder = OpusCodecFactory.CreateEncoder(16000, 1, OpusApplication.OPUS_APPLICATION_VOIP))
			{
				byte[] packet = new byte[MAX_PACKET_BYTES];
				// Encodes 320 silent samples, which is 20 ms at 16000 Hz. Any non-empty packet
				// counts as success, and any exception counts as failure.
				return encoder.Encode(new float[320], 320, packet, packet.Length) > 0;
			}
		}
		catch (Exception)
		{
			return false;
		}
	}

	public void Setup(int zSampleRate, int zBitDepth, int zBitRate, int zQualityLevel)
	{
		// Disposes any earlier codecs, so Setup can be called again to change settings.
		Destroy();
		m_sampleRate = zSampleRate;
		// Only the rates Opus supports pass; for example, 44100 is logged and replaced by 16000.
		if (m_sampleRate != 8000 && m_sampleRate != 12000 && m_sampleRate != 16000 && m_sampleRate != 24000 && m_sampleRate != 48000)
		{
			UnityEngine.Debug.LogError("OpusCodec: unsupported sample rate " + zSampleRate + ", using 16000");
			m_sampleRate = 16000;
		}

		// Uses the managed Concentus code rather than a native Opus library.
		OpusCodecFactory.AttemptToUseNativeLibrary = false;
		m_encoder = OpusCodecFactory.CreateEncoder(m_sampleRate, 1, OpusApplication.OPUS_APPLICATION_VOIP);
		// A bit rate of 0 or below keeps the encoder's own default. Quality is clamped, so 15
		// gives complexity 10 and -2 gives 0.
		if (zBitRate > 0) m_encoder.Bitrate = zBitRate;
		m_encoder.Complexity = Math.Max(0, Math.Min(10, zQualityLevel));
		m_decoder = OpusCodecFactory.CreateDecoder(m_sampleRate, 1);
	}

	public void Encode(float[] zSamples)
	{
		m_busy = true;
		// For example, 16000 / 50 gives 320 samples per frame.
		int frameSize = m_sampleRate / 50;
		float[] frame = new float[frameSize];
		byte[] packet = new byte[MAX_PACKET_BYTES];
		List<byte> output = new List<byte>(zSamples.Length / 4);

		for (int offset = 0; offset < zSamples.Length; offset += frameSize)
		{
			int count = Math.Min(frameSize, zSamples.Length - offset);
			// Zeroing first pads a short last frame with silence. For example, 1000 samples at
			// 16000 Hz give four frames, the last holding 40 real samples and 280 zeros, so
			// decoding returns 1280 samples.
			Array.Clear(frame, 0, frameSize);
			Array.Copy(zSamples, offset, frame, 0, count);

			int size = m_encoder.Encode(frame, frameSize, packet, packet.Length);
			// Low byte first, then high byte, the order Decode reads back.
			output.Add((byte)size);
			output.Add((byte)(size >> 8));
			for (int i = 0; i < size; i++) output.Add(packet[i]);
		}

		EncodedBytes = output.ToArray();
		m_busy = false;
		if (OnEncodingFinished != null) OnEncodingFinished();
	}

	public void Decode(byte[] zBytes)
	{
		m_busy = true;
		int frameSize = m_sampleRate / 50;
		float[] frame = new float[frameSize];
		List<float> output = new List<float>();

		int offset = 0;
		// Stops at a truncated prefix, a zero length or a packet running past the end, and keeps
		// whatever was decoded before it.
		while (offset + 2 <= zBytes.Length)
		{
			int size = zBytes[offset] | (zBytes[offset + 1] << 8);
			offset += 2;
			if (size <= 0 || offset + size > zBytes.Length) break;

			int samples = m_decoder.Decode(new ReadOnlySpan<byte>(zBytes, offset, size), frame, frameSize, false);
			// Copies only the samples the decoder produced, which is at most frameSize.
			for (int i = 0; i < samples; i++) output.Add(frame[i]);
			offset += size;
		}

		DecodedFloats = output.ToArray();
		m_busy = false;
		if (OnDecodingFinished != null) OnDecodingFinished();
	}

	public void Destroy()
	{
		// Nulling after disposing lets Destroy run twice without disposing anything again.
		if (m_encoder != null) m_encoder.Dispose();
		if (m_decoder != null) m_decoder.Dispose();
		m_encoder = null;
		m_decoder = null;
	}
}
