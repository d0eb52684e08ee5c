/*
 * Encodes microphone audio in chunks while it is still being recorded, rather than after capture
 * ends. In the RECORDING state, each Update passes through UpdateRecording. Once encodePeriod
 * seconds have passed and the encoder is free, it copies the samples written since the last chunk
 * out of the clip and hands them to the encoder, either immediately or asynchronously.
 * PostEncoding appends each chunk's encoded bytes to encodedBytes and, once the final chunk has
 * been handed over, moves the state to FINISHED_ENCODING. Encode and StopRecording do nothing
 * because encoding happens during recording.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Extensions.Types;

public class ConcurrentSoundRecording : SoundRecording
{
	public ConcurrentSoundRecording(AudioClip zClip, 
	                                AudioEncoder zEncoder,
	                                AudioUtil.eEncodingType zEncodingType, 
	                                AudioUtil.eBitDepth zBitDepth,
	                                AudioUtil.eBitRate zBitRate,
	                                AudioUtil.eCodecType zCodecType,
	                                string zDeviceName,
	                                float zNormaliseMin,
	                                float zNormaliseMax,
	                                float zEncodePeriod) : base(zClip, zEncoder, zEncodingType, zBitDepth, zBitRate, zCodecType, zDeviceName, zNormaliseMin, zNormaliseMax)
	{
		// Seconds between chunk hand-offs; this replaces the 0.5 field default.
		encodePeriod = zEncodePeriod;
	}

	[Serializable]
	public class ConcurrentEncodingDataPacket
	{
		public ConcurrentEncodingDataPacket()
		{
			// ongoingIndex is static and shared by every recording, and OnStartRecording does not
			// reset it, so packet numbers keep rising across recordings.
			index = ongoingIndex;
			ongoingIndex++;
			
			// Ticks are 100-nanosecond units of local time; endTick minus startTick, set in
			// PostEncoding via End, gives the time from chunk creation to its encoded bytes.
			startTick = DateTime.Now.Ticks;
		}

		public void End()
		{
			endTick = DateTime.Now.Ticks;
		}

		public int index;
		public int samples;
		
		public long startTick;
		public long endTick;

		public int bytes;

		public static int ongoingIndex = 1;
	}

	private int SamplePos
	{
		get
		{
			// Returns the microphone's current write position in the clip, in samples.
			return Microphone.GetPosition(deviceName);
		}
	}

	private List<ConcurrentEncodingDataPacket> dataPackets = new List<ConcurrentEncodingDataPacket>();
	
	private List<byte> encodedBytes = new List<byte>(64000);

	private ConcurrentEncodingDataPacket currentDataPacket;

	private int encodingSampleIndex = 0;

	private float timer = 0;
	private float encodePeriod = 0.5f;

	// Phase base methods
	
	protected override void OnStartRecording()
	{
		base.OnStartRecording();

		encodedBytes.Clear();
		dataPackets.Clear();
		// Resetting the read index makes the first chunk start at sample 0 of the clip.
		encodingSampleIndex = 0;
			
		state = eSoundRecordingEncodingState.RECORDING;
	}

	public override void Update(float zDeltaT)
	{
		base.Update(zDeltaT);

		switch(state)
		{
			case eSoundRecordingEncodingState.RECORDING:
			{				
				UpdateRecording();
			}
			break;

			case eSoundRecordingEncodingState.ENCODING:
			{

			}
			break;
		}
	}

	public override void Destroy()
	{
		encoder.Destroy();

		base.Destroy();
	}

	// Pseudo-Virtual methods
	
	public override void Encode()
	{
		// Do nothing, as we encode concurrently
	}

	public override void StopRecording()
	{
		// Do nothing, as the end handling is done in PostEncoding
	}

	public override byte[] GetSoundBytes()
	{
		// Encoded modes return the bytes gathered chunk by chunk, while NONE or any other type
		// reads the raw clip bytes at the configured bit depth.
		switch(encodingType)
		{
			case AudioUtil.eEncodingType.IMMEDIATE:
			case AudioUtil.eEncodingType.ASYNCHRONOUS:
			{
				return encodedBytes.ToArray();
			}

			default:
			case AudioUtil.eEncodingType.NONE:
			{
				return AudioUtil.GetAudioClipBytes(clip, bitDepth);
			}
		}
	}
	
	// Private functions
	
	private void UpdateRecording()
	{
		timer += Time.deltaTime;
		// Timer keeps growing while the encoder is busy, so the chunk is sent on the first frame
		// after the period when the encoder is free again.
		if(timer <= encodePeriod || encoder.IsAvailable == false)
		{
			return;
		}

		timer = 0;

		int endSampleIndex = SamplePos;

		// Example: a 10-second clip at 44100 Hz is expected to hold 441000 samples.
		int expectedLength = Mathf.FloorToInt(clip.frequency * clip.length);
		if(!Microphone.IsRecording(deviceName) || endSampleIndex >= expectedLength)
		{
            // We are now finished recording.
			state = eSoundRecordingEncodingState.ENCODING;
            
			// The final chunk is clamped to the full clip length, so it reads up to the clip end
			// even if the microphone stopped earlier.
			endSampleIndex = Mathf.FloorToInt(clip.frequency * clip.length);
        }

		int samples = endSampleIndex - encodingSampleIndex;
		if(samples <= 0)
		{
			return;
		}

		currentDataPacket = new ConcurrentEncodingDataPacket();
		dataPackets.Add(currentDataPacket);
		currentDataPacket.samples = samples;

		// Example: with the read index at 22050 and the microphone at 44100, 22050 samples are
		// copied starting at offset 22050.
		float[] samplesBuffer = new float[samples];

		clip.GetData(samplesBuffer, encodingSampleIndex);
		// Advancing here makes the next chunk start where this one ended, so no sample is encoded
		// twice or skipped.
		encodingSampleIndex = endSampleIndex;

		if (encodingType == AudioUtil.eEncodingType.IMMEDIATE)
		{
			encoder.EncodeNow(samplesBuffer);
		}
		else
		{
			encoder.EncodeAsync(samplesBuffer);
		}
	}

	protected override void PostEncoding()
	{
		byte[] bytes = encoder.GetEncodedBytes();

		encodedBytes.AddRange(bytes);
		// The byte count goes on the latest packet created in UpdateRecording.
		currentDataPacket.bytes = bytes.Length;
		currentDataPacket.End();		

		// Recording counts as finished only after the chunk handed over once the state had already
		// switched to ENCODING.
		if(state == eSoundRecordingEncodingState.ENCODING)
		{
			state = eSoundRecordingEncodingState.FINISHED_ENCODING;
		}
	}
}
