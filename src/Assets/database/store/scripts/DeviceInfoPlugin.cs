/*
 * Turns the device locale string into separate language and region codes. GetDeviceLanguageCode
 * reads the raw string from DeviceInfoPluginAndroid, splits it on underscore or hyphen, then
 * passes both parts to CorrectLanguageCode. ExtractLanguageCode applies the same split to a string
 * the caller supplies. Awake registers a cheat entry that runs the device lookup.
 */
using UnityEngine;
using System;
using System.Net.NetworkInformation;

public class DeviceInfoPlugin : MonoBehaviour
{
	private static char[] LANGUAGE_CODE_SEPARATORS = {'_', '-'};

	public static void GetDeviceLanguageCode(out string zLanguageCode, out string zRegionCode)
	{
		// DeviceInfoPluginAndroid returns null when not running on Android, so on other platforms
		// both outputs come back null.
		string debugLanguageCode = DeviceInfoPluginAndroid.GetDeviceLanguageCode();
		ExtractPiecesFromLanguageCode(debugLanguageCode, LANGUAGE_CODE_SEPARATORS, out zLanguageCode, out zRegionCode);
		CorrectLanguageCode(ref zLanguageCode, ref zRegionCode);
	}

	private void Awake()
	{
		StaticCheatObject.RegisterForCheat("Plugins/GetLanguageCode", CheatLanguageCode);
	}

	private void CheatLanguageCode()
	{
		string code, region;
		GetDeviceLanguageCode(out code, out region);
	}

	public static void ExtractLanguageCode(string zDeviceLanguageCode, out string zLanguageCode, out string zRegionCode)
	{
		ExtractPiecesFromLanguageCode(zDeviceLanguageCode, LANGUAGE_CODE_SEPARATORS, out zLanguageCode, out zRegionCode); 
	}

	/// <summary>
	/// Examples: "en_US" gives en and US; "pt-BR-x" gives pt and BR and drops the later pieces;
	/// "_US" gives a null language and US; "en" gives en and null; null or empty input gives null
	/// for both.
	/// </summary>
	private static void ExtractPiecesFromLanguageCode(string zDeviceLanguageCode, char[] zSeparatorChars, out string zLanguageCode, out string zRegionCode)
	{
		zLanguageCode = null;
		zRegionCode = null;

		if (!string.IsNullOrEmpty(zDeviceLanguageCode))
		{
			// Some platforms give language in the format "XX_YY"
			// where XX is the language and YY is the region, so extract that info
			if (zDeviceLanguageCode.IndexOfAny(zSeparatorChars) >= 0)
			{
				string[] codes = zDeviceLanguageCode.Split(zSeparatorChars);
				if (codes.Length > 0)
				{
					string languageCode = codes[0];
					if (!string.IsNullOrEmpty(languageCode))
					{
						zLanguageCode = languageCode;
					}
				}
				if (codes.Length > 1)
				{
					string regionCode = codes[1];
					if (!string.IsNullOrEmpty(regionCode))
					{
						zRegionCode = regionCode;
					}
				}
			}
			else
			{
				// If there is no separator, just use the whole string
				zLanguageCode = zDeviceLanguageCode;
			}
		}
	}

	private static void CorrectLanguageCode(ref string zLanguageCode, ref string zRegionCode)
	{
	}
}
