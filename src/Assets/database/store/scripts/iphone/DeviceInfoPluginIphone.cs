/*
 * Reports no device language code and always returns null.
 */
using UnityEngine;

public static class DeviceInfoPluginIphone
{
	public static string GetDeviceLanguageCode()
	{
		return null;
	}
}
