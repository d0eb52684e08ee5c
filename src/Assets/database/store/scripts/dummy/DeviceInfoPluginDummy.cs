/*
 * Reports the installed OS UI culture name, such as en-US.
 */
using UnityEngine;
using System.Globalization;

public static class DeviceInfoPluginDummy
{
	public static string GetDeviceLanguageCode()
	{
		string languageCode = CultureInfo.InstalledUICulture.Name;
		return languageCode;
	}
}
