/*
 * Converts float audio samples to and from integer byte formats, rescales sample arrays to a peak
 * near one, and picks a supported sample frequency from an allowed range. The frequency and
 * bit-rate enum values equal their rates, so ConvertToInt is a plain cast.
 */
using System;
using UnityEngine;

public class AudioUtil
{
	public static int ConvertToInt(AudioUtil.eSampleFrequency zSampleFrequency)
	{
		return (int)zSampleFrequency;
	}

	public static int ConvertToInt(AudioUtil.eBitRate zBitRate)
	{
		return (int)zBitRate;
	}

	public static void FloatToLittleEndianBytes(float[] floats, int numSamples, byte[] bytes)
	{
		// Callers must size bytes at exactly two per sample, and this length check runs first.
		// Example: 0.5 scales to 16384 (0x4000) and is stored as 0x00 then 0x40.
		if (bytes.Length != numSamples * 2)
		{
			throw new ArgumentException("Bytes array size must be exactly twice the number of samples");
		}
		if (numSamples < 0 || numSamples > floats.Length)
		{
			throw new ArgumentException("Number of samples invalid");
		}
		for (int i = 0; i < numSamples; i++)
		{
			short num = (short)(floats[i] * 32768f);
			bytes[i * 2] = (byte)num;
			bytes[i * 2 + 1] = (byte)(num >> 8 & 255);
		}
	}

	public static void LittleEndianBytesToFloat(byte[] bytes, int numSamples, float[] floats)
	{
		if (bytes.Length != numSamples * 2)
		{
			throw new ArgumentException("Bytes array size must be exactly twice the number of samples");
		}
		if (numSamples < 0 || numSamples > floats.Length)
		{
			throw new ArgumentException("Number of samples invalid");
		}
		for (int i = 0; i < numSamples; i++)
		{
			// Rebuilds the signed value low byte first, so the bytes 0x00, 0x40 give 16384, which
			// divides back to 0.5.
			short num = (short)((int)bytes[i * 2 + 1] << 8 | (int)bytes[i * 2]);
			floats[i] = (float)num / 32768f;
		}
	}

	public static byte[] GetAudioClipBytes(AudioClip clip, AudioUtil.eBitDepth bitRate)
	{
		// These hold the bytes per sample and the full-scale multiplier. Depths not named in the
		// switch, THIRTY_TWO_BITS and NONE among them, keep four bytes scaled by int.MaxValue.
		int num = int.MaxValue;
		int num2 = 4;
		switch (bitRate)
		{
		case AudioUtil.eBitDepth.TWENTY_FOUR_BITS:
			num = 16777215;
			num2 = 3;
			break;
		case AudioUtil.eBitDepth.SIXTEEN_BITS:
			num = 65535;
			num2 = 2;
			break;
		case AudioUtil.eBitDepth.EIGHT_BITS:
			num = 255;
			num2 = 1;
			break;
		}
		int num3 = clip.samples;
		float[] array = new float[num3];
		clip.GetData(array, 0);
		byte[] array2 = new byte[num3 * num2];
		for (int i = 0; i < num3; i++)
		{
			int integerValue = Mathf.RoundToInt(array[i] * (float)num);
			for (int j = 0; j < num2; j++)
			{
				int num4 = i * num2 + j;
				// The offset 4 - num2 selects the low-order bytes of the 32-bit value, which are
				// written most significant first. Example at 16 bits: 0.25 * 65535 rounds to
				// 16384, so bytes 2 and 3 give 0x40 then 0x00.
				array2[num4] = AudioUtil.GetByte(j + 4 - num2, integerValue);
			}
		}
		return array2;
	}

	private static byte GetByte(int byteIndex, int integerValue)
	{
		switch (byteIndex)
		{
		case 0:
			return (byte)(integerValue >> 24);
		case 1:
			return (byte)(integerValue >> 16);
		case 2:
			return (byte)(integerValue >> 8);
		case 3:
			return (byte)(integerValue >> 0);
		default:
			return (byte)(integerValue >> 24);
		}
	}

	/// <summary>
	/// Divides every value by the largest absolute value. Example: [0.2, -0.5] becomes [0.4, -1]. A
	/// silent or empty array leaves the divisor at 1, so the values are unchanged.
	/// </summary>
	public static void Normalise(ref float[] values)
	{
		float num = 0f;
		for (int i = 0; i < values.Length; i++)
		{
			if (Mathf.Abs(values[i]) > num)
			{
				num = Mathf.Abs(values[i]);
			}
		}
		if (num <= 0f)
		{
			num = 1f;
		}
		for (int j = 0; j < values.Length; j++)
		{
			values[j] = values[j] / num;
		}
	}

	public static void NormaliseAdaptive(ref float[] values)
	{
		if (values.Length < AudioUtil.SAMPLE_SIZE)
		{
			AudioUtil.Normalise(ref values);
			return;
		}
		float[] array = new float[AudioUtil.SAMPLE_SIZE];
		int num = 0;
		float prevMax = 1f;
		for (int i = 0; i < AudioUtil.SAMPLE_SIZE; i++)
		{
			array[i] = values[i];
		}
		// At each block boundary, array holds the block about to be scaled, and its peak refreshes
		// the divisor. During the block, its slots are refilled with the next block from values[j
		// + SAMPLE_SIZE], which is still unscaled. Once fewer than SAMPLE_SIZE samples lie ahead,
		// refilling stops and the last divisor covers the tail.
		for (int j = 0; j < values.Length; j++)
		{
			if (j < values.Length - AudioUtil.SAMPLE_SIZE)
			{
				if (j % AudioUtil.SAMPLE_SIZE == 0)
				{
					num = 0;
					prevMax = AudioUtil.Max(array, prevMax);
				}
				array[num] = values[j + AudioUtil.SAMPLE_SIZE];
			}
			values[j] = values[j] / prevMax;
			num++;
		}
	}

	private static float Max(float[] samples, float prevMax)
	{
		float num = 0f;
		for (int i = 0; i < samples.Length; i++)
		{
			if (Mathf.Abs(samples[i]) > num)
			{
				num = Mathf.Abs(samples[i]);
			}
		}
		if (num <= 0f)
		{
			num = 1f;
		}
		// Blends 80 percent of the block's peak with 20 percent of the previous divisor. Example:
		// the first block starts from 1, so a peak of 0.5 gives 0.5 * 0.8 + 1 * 0.2 = 0.6. A
		// silent block counts as a peak of 1.
		float d = AudioUtil.NORMALISATION_SAMPLE_PEAK_BLEND_WEIGHT;
		float num2 = 1f - d;
		float result = num * d + prevMax * num2;
		return result;
	}

	private static void Log(float[] values)
	{
		string text = "values: ";
		float num = 0f;
		for (int i = 0; i < values.Length; i++)
		{
			num += values[i];
			if (i % AudioUtil.LOG_INTERVAL == 0)
			{
				// Prints the sum of each run of up to 128 values divided by 128; the first entry,
				// at index 0, covers one value.
				float num2 = num / AudioUtil.LOG_INTERVAL;
				text = text + "\n" + num2;
				num = 0f;
			}
		}
		UnityEngine.Debug.Log(text);
	}

	public static AudioUtil.eSampleFrequency GetCompatibleFrequency(int zMin, int zMax)
	{
		Array values = Enum.GetValues(typeof(AudioUtil.eSampleFrequency));
		// Enum.GetValues returns the values in ascending order, so walking backwards returns the
		// highest frequency within [zMin, zMax]. Example: a range of 0 to 22050 gives SIXTEEN_KHZ.
		for (int i = values.Length - 1; i >= 0; i--)
		{
			int num = (int)values.GetValue(i);
			if (num <= zMax && num >= zMin)
			{
				return (AudioUtil.eSampleFrequency)num;
			}
		}
		return AudioUtil.eSampleFrequency.NONE;
	}

	private const float NORMALISATION_SAMPLE_PEAK_BLEND_WEIGHT = 0.8f;

	private const int SAMPLE_SIZE = 8192;

	private const int LOG_INTERVAL = 128;

	public enum eBitDepth
	{
		NONE = 0,
		TWO_BITS = 2,
		FOUR_BITS = 4,
		EIGHT_BITS = 8,
		SIXTEEN_BITS = 16,
		TWENTY_FOUR_BITS = 24,
		THIRTY_TWO_BITS = 32
	}

	public enum eBitRate
	{
		NONE = 0,
		EIGHT = 8000,
		SIXTEEN = 16000,
		TWENTY_FOUR = 24000,
		THIRTY_TWO = 32000,
		FORTY = 40000,
		FORTY_EIGHT = 48000,
		FIFTY_SIX = 56000,
		SIXTY_FOUR = 64000,
		SEVENTY_TWO = 72000,
		EIGHTY = 80000,
		EIGHTY_EIGHT = 88000,
		NINETY_SIX = 96000
	}

	public enum eCodecType
	{
		NONE,
		OPUS,
		SPEEX
	}

	public enum eEncodingType
	{
		NONE,
		IMMEDIATE,
		ASYNCHRONOUS
	}

	public enum eSampleFrequency
	{
		NONE = 0,
		EIGHT_KHZ = 8000,
		TWELVE_KHZ = 12000,
		SIXTEEN_KHZ = 16000,
		TWENTY_FOUR_KHZ = 24000,
		FOURTY_EIGHT_KHZ = 48000
	}
}
