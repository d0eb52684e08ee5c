/*
 * Provides a camera-shutter method whose body is empty.
 */
using UnityEngine;

public static class NativeSoundPluginDummy
{
	public static void PlayCameraShutter()
	{
	}
}
