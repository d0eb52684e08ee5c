/*
 * Keeps the device's wifi state in one shared WifiTestClass, which CacheWifiState updates on each
 * call. A short settling delay is timed with Time.deltaTime: when wifi appears the state goes to
 * UNDETERMINED and becomes AVAILABLE after about one second. Once available, each call re-reads
 * the local IP and checks whether it is valid and whether it lies in a listed wifi direct subnet.
 * The network interface is re-selected when the address is invalid or NetworkProblemsDetected was
 * set. The console address and subnet helpers cache their last input and result in static fields.
 */
using System;
using System.Collections.Generic;

public static class WifiInformation
{
	/// <summary>
	/// Starts with wifiAvailable UNDETERMINED, the enum's first value, and a timer of 0. The first
	/// call that finds wifi therefore marks it AVAILABLE as soon as a positive deltaTime is
	/// subtracted.
	/// </summary>
	public static WifiInformation.WifiTestClass previousTest = new WifiInformation.WifiTestClass();

	/// <summary>
	/// Entries are the first three octets without a trailing dot, the same form GetIPv4Subnet
	/// produces.
	/// </summary>
	private static List<string> wifiDirectSubnets = new List<string>
	{
		"192.168.52",
		"192.168.53"
	};

	private static string lastConsoleIp = string.Empty;

	private static string lastWifiDIp = string.Empty;

	private static string lastSubnetIP = string.Empty;

	private static string lastSubnet = string.Empty;

	/// <summary>
	/// Four slots for SplitInPlace, one per IPv4 octet.
	/// </summary>
	private static List<StringUtil.StringSplit> splits = new List<StringUtil.StringSplit>
	{
		null,
		null,
		null,
		null
	};

	// Properties
	public static bool NetworkProblemsDetected { get; set; }

	public static bool IsWifiAvailable
	{
		get
		{
			return WifiInformation.previousTest.wifiAvailable == WifiInformation.eWifiAvailability.AVAILABLE;
		}
	}

	public static bool IsWifiDirect
	{
		get
		{
			return WifiInformation.previousTest.onWifiD;
		}
	}

	public static eIpAddressType WifiNetworkType
	{
		get
		{
			return WifiInformation.previousTest.networkType;
		}
	}

	// Methods
	public static void CacheWifiState()
	{
		// Meant to run once per frame, since the settle timer subtracts Time.deltaTime.
		string ip = string.Empty;
		bool deviceWifiAvailable = DeviceConnectivityPlugin.GetDeviceWifiAvailable();
		if (!deviceWifiAvailable)
		{
			// No return follows this reset, so the address refresh below still runs, and an
			// invalid address then leaves the state UNDETERMINED at the end of the call.
			WifiInformation.ResetPreviousTest(WifiInformation.eWifiAvailability.UNAVAILABLE);
		}
		else
		{
			// Wifi reappearing after being unavailable starts the one second wait instead of
			// reading an address straight away.
			if (WifiInformation.previousTest.wifiAvailable == WifiInformation.eWifiAvailability.UNAVAILABLE)
			{
				WifiInformation.ResetPreviousTest(WifiInformation.eWifiAvailability.UNDETERMINED);
				return;
			}
			if (WifiInformation.previousTest.wifiAvailable == WifiInformation.eWifiAvailability.UNDETERMINED)
			{
				// Counts down the delay set by ResetPreviousTest. Once it is below zero, the
				// interface is selected and the state becomes AVAILABLE without checking the
				// address, which the next call then validates.
				WifiInformation.previousTest.resetDelayTimer -= UnityEngine.Time.deltaTime;
				if (WifiInformation.previousTest.resetDelayTimer < 0f)
				{
					DeviceConnectivityPlugin.SetNetworkInterface();
					DeviceConnectivityPlugin.GetDeviceLocalWifiIpAddress(out ip);
					WifiInformation.previousTest.wifiAvailable = WifiInformation.eWifiAvailability.AVAILABLE;
					WifiInformation.previousTest.onWifiD = WifiInformation.AreWeOnWifiDirect(ip);
					WifiInformation.previousTest.ip = ip;
				}
				return;
			}
		}
		DeviceConnectivityPlugin.GetDeviceLocalWifiIpAddress(out ip);
		bool onWifiD = WifiInformation.AreWeOnWifiDirect(ip);
		bool valid = WifiInformation.IsIpAddressValid(ip);
		WifiInformation.previousTest.ip = ip;
		WifiInformation.previousTest.onWifiD = onWifiD;
		WifiInformation.previousTest.valid = valid;
		WifiInformation.previousTest.networkType = IPUtil.GetIPType(ip);
		// The problem flag is cleared here, so each report forces a single re-check.
		if (!valid || WifiInformation.NetworkProblemsDetected)
		{
			WifiInformation.NetworkProblemsDetected = false;
			// Only an AVAILABLE state with wifi still reported gets a retry on a re-selected
			// interface. A valid address is stored and ends the call, while an invalid one leaves
			// the values stored above in place.
			if (WifiInformation.previousTest.wifiAvailable == WifiInformation.eWifiAvailability.AVAILABLE)
			{
				deviceWifiAvailable = DeviceConnectivityPlugin.GetDeviceWifiAvailable();
				if (deviceWifiAvailable)
				{
					DeviceConnectivityPlugin.SetNetworkInterface();
					DeviceConnectivityPlugin.GetDeviceLocalWifiIpAddress(out ip);
					onWifiD = WifiInformation.AreWeOnWifiDirect(ip);
					valid = IPUtil.IsIPAddressValid(ip);
					if (valid)
					{
						WifiInformation.previousTest.ip = ip;
						WifiInformation.previousTest.onWifiD = onWifiD;
						WifiInformation.previousTest.valid = valid;
						WifiInformation.previousTest.networkType = IPUtil.GetIPType(ip);
						WifiInformation.previousTest.wifiAvailable = WifiInformation.eWifiAvailability.AVAILABLE;
						return;
					}
				}
				else
				{
					// Losing wifi during the retry, or being in any state other than AVAILABLE,
					// restarts the settle delay.
					WifiInformation.ResetPreviousTest(WifiInformation.eWifiAvailability.UNDETERMINED);
				}
			}
			else
			{
				WifiInformation.ResetPreviousTest(WifiInformation.eWifiAvailability.UNDETERMINED);
			}
		}
	}

	/// <summary>
	/// Clears every cached field and arms the one second delay that the UNDETERMINED branch counts
	/// down.
	/// </summary>
	private static void ResetPreviousTest(WifiInformation.eWifiAvailability zAvailability)
	{
		WifiInformation.previousTest.resetDelayTimer = 1f;
		WifiInformation.previousTest.wifiAvailable = zAvailability;
		WifiInformation.previousTest.networkType = eIpAddressType.INVALID;
		WifiInformation.previousTest.onWifiD = false;
		WifiInformation.previousTest.ip = string.Empty;
		WifiInformation.previousTest.valid = false;
	}

	public static string WifiDirectConsoleIP()
	{
		string wifiIp = null;
		DeviceConnectivityPlugin.GetDeviceLocalWifiIpAddress(out wifiIp);
		if (string.CompareOrdinal(wifiIp, WifiInformation.lastWifiDIp) == 0)
		{
			return WifiInformation.lastConsoleIp;
		}
		WifiInformation.lastWifiDIp = wifiIp;
		if (string.IsNullOrEmpty(wifiIp))
		{
			WifiInformation.lastConsoleIp = string.Empty;
			return string.Empty;
		}
		string[] parts = wifiIp.Split(new char[]
		{
			'.'
		});
		if (parts.Length != 4)
		{
			WifiInformation.lastConsoleIp = string.Empty;
		}
		else
		{
			WifiInformation.lastConsoleIp = string.Concat(new string[]
			{
				parts[0],
				".",
				parts[1],
				".",
				parts[2],
				".1"
			});
		}
		return WifiInformation.lastConsoleIp;
	}

	private static bool IsIpAddressValid(string zIp)
	{
		return IPUtil.IsIPAddressValid(zIp);
	}

	private static bool AreWeOnWifiDirect(string zIp)
	{
		eIpAddressType ipType = IPUtil.GetIPType(zIp);
		if (ipType == eIpAddressType.IPV4)
		{
			string ipv4Subnet = WifiInformation.GetIPv4Subnet(zIp);
			for (int i = 0; i < WifiInformation.wifiDirectSubnets.Count; i++)
			{
				string subnet = WifiInformation.wifiDirectSubnets[i];
				if (subnet == ipv4Subnet)
				{
					return true;
				}
			}
		}
		return false;
	}

	private static string GetIPv4Subnet(string zIp)
	{
		// The cache is keyed on the last non-empty input. Null or empty input returns empty
		// without touching the cache, and input without four parts caches empty.
		if (string.CompareOrdinal(zIp, WifiInformation.lastSubnetIP) == 0)
		{
			return WifiInformation.lastSubnet;
		}
		if (string.IsNullOrEmpty(zIp))
		{
			return string.Empty;
		}
		WifiInformation.lastSubnetIP = zIp;
		int partCount = StringUtil.SplitInPlace(WifiInformation.splits, zIp, '.');
		if (partCount != 4)
		{
			WifiInformation.lastSubnet = string.Empty;
		}
		else
		{
			int startIndex = WifiInformation.splits[0].startIndex;
			int endIndex = WifiInformation.splits[2].endIndex + 1;
			int length = endIndex - startIndex;
			WifiInformation.lastSubnet = zIp.Substring(startIndex, length);
		}
		return WifiInformation.lastSubnet;
	}

	// Types
	public class WifiTestClass
	{
		public bool onWifiD;

		/// <summary>
		/// Written only by the refresh path and by resets; the UNDETERMINED-to-AVAILABLE step
		/// leaves it as the reset set it.
		/// </summary>
		public bool valid;

		public WifiInformation.eWifiAvailability wifiAvailable;

		public eIpAddressType networkType;

		/// <summary>
		/// Same one second value that ResetPreviousTest writes into resetDelayTimer.
		/// </summary>
		public const float resetDelay = 1f;

		public float resetDelayTimer;

		public string ip = string.Empty;
	}

	public enum eWifiAvailability
	{
		UNDETERMINED,
		AVAILABLE,
		UNAVAILABLE
	}
}
