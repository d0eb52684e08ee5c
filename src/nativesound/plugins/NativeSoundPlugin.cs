/*
 * Reports native sound as unavailable and forwards camera-shutter playback to the Android plugin.
 */
using UnityEngine;

public static class NativeSoundPlugin
{
	public static bool IsNativeSoundAvailable()
	{
		return false;
	}

	public static void PlayCameraShutter()
	{
		NativeSoundPluginAndroid.PlayCameraShutter();
	}
}
