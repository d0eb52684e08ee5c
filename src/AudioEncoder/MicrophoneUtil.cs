/*
 * Wraps Unity's Microphone API so that failures become a shared static state instead of
 * exceptions. DetectMicrophone picks the first device and records whether one exists.
 * StartMicrophone and IsMicrophoneRecording report errors through the same state.
 * EnsureMicCapabilities may replace the requested frequency with one the device supports.
 */
using UnityEngine;

public static class MicrophoneUtil
{
	public static MicrophoneUtil.eMicrophoneDetection MicrophoneDetectionState
	{
		get
		{
			return MicrophoneUtil.micState;
		}
	}

	public static AudioClip StartMicrophone(string zDeviceName, bool zLoop, int zMaxRecordingDuration, int zSampleFrequency)
	{
		try
		{
			AudioClip result = Microphone.Start(zDeviceName, zLoop, zMaxRecordingDuration, zSampleFrequency);
			return result;
		}
		catch
		{
			MicrophoneUtil.micState = MicrophoneUtil.eMicrophoneDetection.ERROR;
			return null;
		}
	}

	public static string DetectMicrophone()
	{
		try
		{
			if (Microphone.devices.Length > 0)
			{
				string result = Microphone.devices[0];
				MicrophoneUtil.micState = MicrophoneUtil.eMicrophoneDetection.VALID;
				return result;
			}
			MicrophoneUtil.micState = MicrophoneUtil.eMicrophoneDetection.NO_MIC;
		}
		catch
		{
			MicrophoneUtil.micState = MicrophoneUtil.eMicrophoneDetection.ERROR;
		}
		return string.Empty;
	}

	public static bool IsMicrophoneRecording(string zDeviceName)
	{
		try
		{
			// ERROR persists. Once it is set, this check returns false without touching the device
			// until DetectMicrophone records a new state.
			if (MicrophoneUtil.micState == MicrophoneUtil.eMicrophoneDetection.ERROR)
			{
				return false;
			}
			if (Microphone.devices.Length > 0)
			{
				return Microphone.IsRecording(zDeviceName);
			}
			MicrophoneUtil.micState = MicrophoneUtil.eMicrophoneDetection.NO_MIC;
		}
		catch
		{
			MicrophoneUtil.micState = MicrophoneUtil.eMicrophoneDetection.ERROR;
		}
		return false;
	}

	public static void EnsureMicCapabilities(string zDeviceName, ref AudioUtil.eSampleFrequency zFrequency)
	{
		int num = -1;
		int num2 = -1;
		Microphone.GetDeviceCaps(zDeviceName, out num, out num2);
		// The reported minimum is replaced with 0, so only the maximum limits the choice. Example:
		// a maximum of 44100 with 48000 requested falls back to TWENTY_FOUR_KHZ.
		num = 0;
		if (!MicrophoneUtil.SampleFrequencyFitsCapabilities(zFrequency, num, num2))
		{
			zFrequency = AudioUtil.GetCompatibleFrequency(num, num2);
			if (zFrequency == AudioUtil.eSampleFrequency.NONE)
			{
				MicrophoneUtil.micState = MicrophoneUtil.eMicrophoneDetection.ERROR;
			}
		}
	}

	private static bool SampleFrequencyFitsCapabilities(AudioUtil.eSampleFrequency zFrequency, int zMin, int zMax)
	{
		// Unity reports 0 and 0 for a device that accepts any frequency.
		if (zMin == 0 && zMax == 0)
		{
			return true;
		}
		int num = (int)zFrequency;
		return zMin <= num && num <= zMax;
	}

	private static MicrophoneUtil.eMicrophoneDetection micState = MicrophoneUtil.eMicrophoneDetection.NONE;

	public enum eMicrophoneDetection
	{
		NONE,
		VALID,
		ERROR,
		NO_MIC
	}
}
