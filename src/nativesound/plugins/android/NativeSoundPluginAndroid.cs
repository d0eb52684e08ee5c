/*
 * Passes the shutter function name to a helper that checks for the Android platform.
 */
using UnityEngine;

public static class NativeSoundPluginAndroid
{
	public static void PlayCameraShutter()
	{
		CallAndroidFunction("PlayCameraShutter");
	}

	private static void CallAndroidFunction(string zFunctionName)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
		}
	}
}
