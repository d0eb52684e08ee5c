/*
 * Provides a camera-shutter method whose body is empty.
 */
using UnityEngine;

public static class NativeSoundPluginIphone
{
	public static void PlayCameraShutter()
	{
	}
}
