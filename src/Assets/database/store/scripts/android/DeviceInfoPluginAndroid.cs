/*
 * Reads the locale string through a Java plugin class, but only on Android; every other platform
 * gets null. The plugin interface is created on first use and reused after that.
 */
using UnityEngine;

public static class DeviceInfoPluginAndroid
{
	private const string DEVICE_INFO_JAVA_INTERFACE_CLASS = "com.weltetra.iwyksigparty.deviceinfoplugin.UnityInterface";

	private static AndroidPluginInterface deviceInfoPluginInterface;

	public static string GetDeviceLanguageCode()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (deviceInfoPluginInterface == null)
			{
				deviceInfoPluginInterface = new AndroidPluginInterface(DEVICE_INFO_JAVA_INTERFACE_CLASS);
			}

			object[] methodParams = {};
			string languageCode = deviceInfoPluginInterface.CallStatic<string>("GetDeviceLanguageCode", methodParams);
			return languageCode;
		}
		return null;
	}
}
