using System.Collections.Generic;
using System.Globalization;

public class IPUtil
{
	/// <summary>
	/// These lists are static and shared by every call, so they are reused rather than allocated
	/// per check.
	/// </summary>
	static List<StringUtil.StringSplit> ipv4splitList = new List<StringUtil.StringSplit>() { null, null, null, null };
	static List<StringUtil.StringSplit> ipv6splitList = new List<StringUtil.StringSplit>() { null, null, null, null, null, null, null, null };

	/// <summary>
	/// Classifies only by whether ':' or '.' is present and validates nothing; "abc.def" counts as
	/// IPV4.
	/// </summary>
	public static eIpAddressType GetIPType(string zIp)
	{
		if (string.IsNullOrEmpty(zIp))
		{
			return eIpAddressType.INVALID;
		}

		// IPV6 is checked first as IPv4 compatible address also contain '.'
		eIpAddressType result = eIpAddressType.INVALID;
		if (zIp.Contains(":"))
		{
			result = eIpAddressType.IPV6;
		}
		else if (zIp.Contains("."))
		{
			result = eIpAddressType.IPV4;
		}
		else
		{
			result = eIpAddressType.INVALID;
		}

		return result;
	}

	/// <summary>
	/// Checks if a given IP Address is Valid or Invalid
	/// </summary>
	/// <param name="zIp">IP Address</param>
	/// <returns>True if the address is valid</returns>
	public static bool IsIPAddressValid(string zIp)
	{
		if (string.IsNullOrEmpty(zIp))
		{
			return false;
		}

		switch (GetIPType(zIp))
		{
			case eIpAddressType.IPV4:
				{
					// Exactly four sections are required, so "1.2.3" fails.
					int numFound = StringUtil.SplitInPlace(ipv4splitList, zIp, '.');
					if (numFound != 4)
					{
						return false;
					}

					// is it all '0' and '.'... that will generally pass the tests below...
					bool isAll0and = true;
					for (int ll = 0;  ll < zIp.Length; ++ll)
					{
						if (zIp[ll] != '0' && zIp[ll] != '.')
						{
							isAll0and = false;
						}
					}

					if (isAll0and)
					{
						return false;
					}

					for (int ii = 0; ii < ipv4splitList.Count; ++ii)
					{
						StringUtil.StringSplit zSection = ipv4splitList[ii];
						var val = StringUtil.ParseToInt(zIp, zSection);
						if (val < 0 || val > 255)
						{
							return false;
						}
					}

					return true;
				}
			case eIpAddressType.IPV6:
				{
					// Exactly eight groups are required, so shorthand such as "fe80::1" splits
					// into three parts and is rejected. Empty groups are accepted.
					var splits = zIp.Split(':');
					if (splits.Length != 8)
					{
						return false;
					}

					foreach (var ipv6Section in splits)
					{
						// each section can have between 0 and 4 characters
						if (ipv6Section.Length > 4)
						{
							return false;
						}

						if (!string.IsNullOrEmpty(ipv6Section))
						{
							int val = -1;
							// HexNumber allows no sign and no "0x" prefix. With at most four
							// digits, the largest value, FFFF, fits in an int.
							bool didParse = int.TryParse(ipv6Section, NumberStyles.HexNumber, null, out val);
							if (!didParse)
							{
								return false;
							}
						}
					}

					return true;
				}
			case eIpAddressType.INVALID:
			default:
				return false;
		}
	}

	public static bool IsLocalHost(string zIp)
	{
		if (zIp.Contains("127.0.0.1"))
		{
			return true;
		}

		return false;
	}
}
