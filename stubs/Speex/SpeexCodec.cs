// Stand-in for the Speex codec plug-in (SpeexCodec component): no Speex package is served, so this codes 16-bit PCM
// with IMA ADPCM (4 bits a sample) in 20 ms frames; with encodingVAD, quiet frames are sent as one byte.
// Stream: sample count (int32 LE), then frames: 0 = silent, or 1, predictor (int16 LE), step index, packed nibbles.
// It codes at this one rate: encodingVBR and encodingVBRQuality are kept as set.
using System;
using System.IO;
using System.Threading.Tasks;

public class SpeexCodec : UnityEngine.MonoBehaviour
{
	public delegate void CodecFinishedDelegate();

	public event CodecFinishedDelegate OnCodecFinished;

	public int sampleRate = 8000;
	public int encodingVBRQuality = 8;
	public bool encodingVBR;
	public bool encodingVAD;

	private const int VAD_THRESHOLD = 328;

	private static readonly int[] s_indexTable = { -1, -1, -1, -1, 2, 4, 6, 8, -1, -1, -1, -1, 2, 4, 6, 8 };
	private static readonly int[] s_stepTable = {
		7, 8, 9, 10, 11, 12, 13, 14, 16, 17, 19, 21, 23, 25, 28, 31, 34, 37, 41, 45, 50, 55, 60, 66, 73, 80, 88, 97,
		107, 118, 130, 143, 157, 173, 190, 209, 230, 253, 279, 307, 337, 371, 408, 449, 494, 544, 598, 658, 724, 796,
		876, 963, 1060, 1166, 1282, 1411, 1552, 1707, 1878, 2066, 2272, 2499, 2749, 3024, 3327, 3660, 4026, 4428, 4871,
		5358, 5894, 6484, 7132, 7845, 8630, 9493, 10442, 11487, 12635, 13899, 15289, 16818, 18500, 20350, 22385, 24623,
		27086, 29794, 32767 };

	private volatile bool m_busy;

	public byte[] Bytes { get; private set; }

	public bool Busy
	{
		get { return m_busy; }
	}

	public void Setup()
	{
		Bytes = new byte[0];
		m_busy = false;
	}

	public void StartCodecNow(byte[] zData, int zLength, bool zEncode)
	{
		m_busy = true;
		Run(zData, zLength, zEncode);
	}

	public void StartCodecThreaded(byte[] zData, int zLength, bool zEncode)
	{
		m_busy = true;
		Task.Run(() => Run(zData, zLength, zEncode));
	}

	private void Run(byte[] zData, int zLength, bool zEncode)
	{
		try
		{
			Bytes = zEncode ? Encode(zData, zLength) : Decode(zData, zLength);
		}
		finally
		{
			m_busy = false;
		}
		if (OnCodecFinished != null) OnCodecFinished();
	}

	private int FrameSize
	{
		get { return Math.Max(1, sampleRate / 50); }
	}

	private byte[] Encode(byte[] zPcm, int zLength)
	{
		int sampleCount = zLength / 2;
		int frameSize = FrameSize;
		MemoryStream output = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(output);
		writer.Write(sampleCount);
		int index = 0;

		for (int start = 0; start < sampleCount; start += frameSize)
		{
			int count = Math.Min(frameSize, sampleCount - start);
			if (encodingVAD && GetIsQuiet(zPcm, start, count))
			{
				writer.Write((byte)0);
				continue;
			}

			int predictor = ReadSample(zPcm, start);
			writer.Write((byte)1);
			writer.Write((short)predictor);
			writer.Write((byte)index);

			int packed = 0;
			for (int i = 1; i < count; i++)
			{
				int nibble = EncodeSample(ReadSample(zPcm, start + i), ref predictor, ref index);
				if ((i & 1) == 1) packed = nibble;
				else writer.Write((byte)(packed | (nibble << 4)));
			}
			if ((count & 1) == 0) writer.Write((byte)packed);
		}
		writer.Flush();
		return output.ToArray();
	}

	private byte[] Decode(byte[] zData, int zLength)
	{
		if (zLength < 4) return new byte[0];
		int sampleCount = BitConverter.ToInt32(zData, 0);
		if (sampleCount < 0) return new byte[0];
		int frameSize = FrameSize;
		byte[] pcm = new byte[sampleCount * 2];
		int offset = 4;

		for (int start = 0; start < sampleCount && offset < zLength; start += frameSize)
		{
			int count = Math.Min(frameSize, sampleCount - start);
			if (zData[offset++] == 0) continue;
			if (offset + 3 > zLength) break;

			int predictor = BitConverter.ToInt16(zData, offset);
			int index = Math.Min(88, (int)zData[offset + 2]);
			offset += 3;
			WriteSample(pcm, start, predictor);

			for (int i = 1; i < count && offset < zLength; i++)
			{
				int nibble = ((i & 1) == 1) ? (zData[offset] & 15) : (zData[offset++] >> 4);
				WriteSample(pcm, start + i, DecodeSample(nibble, ref predictor, ref index));
			}
			if ((count & 1) == 0) offset++;
		}
		return pcm;
	}

	private static int EncodeSample(int zSample, ref int zPredictor, ref int zIndex)
	{
		int step = s_stepTable[zIndex];
		int diff = zSample - zPredictor;
		int nibble = 0;
		if (diff < 0) { nibble = 8; diff = -diff; }
		if (diff >= step) { nibble |= 4; diff -= step; }
		if (diff >= step >> 1) { nibble |= 2; diff -= step >> 1; }
		if (diff >= step >> 2) { nibble |= 1; }
		DecodeSample(nibble, ref zPredictor, ref zIndex);
		return nibble;
	}

	private static int DecodeSample(int zNibble, ref int zPredictor, ref int zIndex)
	{
		int step = s_stepTable[zIndex];
		int diff = step >> 3;
		if ((zNibble & 4) != 0) diff += step;
		if ((zNibble & 2) != 0) diff += step >> 1;
		if ((zNibble & 1) != 0) diff += step >> 2;
		zPredictor += ((zNibble & 8) != 0) ? -diff : diff;
		zPredictor = Math.Max(short.MinValue, Math.Min(short.MaxValue, zPredictor));
		zIndex = Math.Max(0, Math.Min(88, zIndex + s_indexTable[zNibble]));
		return zPredictor;
	}

	private static bool GetIsQuiet(byte[] zPcm, int zStart, int zCount)
	{
		for (int i = 0; i < zCount; i++)
		{
			if (Math.Abs(ReadSample(zPcm, zStart + i)) > VAD_THRESHOLD) return false;
		}
		return true;
	}

	private static int ReadSample(byte[] zPcm, int zIndex)
	{
		return (short)(zPcm[zIndex * 2] | (zPcm[zIndex * 2 + 1] << 8));
	}

	private static void WriteSample(byte[] zPcm, int zIndex, int zValue)
	{
		zPcm[zIndex * 2] = (byte)zValue;
		zPcm[zIndex * 2 + 1] = (byte)(zValue >> 8);
	}
}
