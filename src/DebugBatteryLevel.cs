/*
 * Reads the battery from Linux power-supply files under /sys: the charge percentage becomes a
 * number, and the status text becomes one of the charge states. Both reads swallow any exception.
 * A missing file or unparsable text therefore gives a level of 0 or an UNDEFINED state instead of
 * an error.
 */
using System;
using System.IO;


public class DebugBatteryLevel : SingletonMonoBehaviour<DebugBatteryLevel>
{
	public enum eBatteryChargeState
	{
		UNDEFINED,
		CHARGING,
		DISCHARGING,
		FULL
	}
	
	/// <summary>
	/// The file holds a whole percentage. int.Parse accepts surrounding whitespace, so text "85\n"
	/// gives 85f. Any read or parse failure leaves zBattery at 0.
	/// </summary>
	public float GetBatteryLevel()
	{
		int zBattery = 0;
	    try
	    {
	        var zCapacityText = File.ReadAllText("/sys/class/power_supply/battery/capacity");
	        zBattery = int.Parse(zCapacityText);
	    }
	    catch (Exception)
	    {

	    }
		
		return zBattery;
	}
	
	public eBatteryChargeState GetBatteryChargeState()
	{
		string zStatus = string.Empty;
	    try
	    {
	        zStatus = File.ReadAllText("/sys/class/power_supply/battery/status");
	    }
	    catch (Exception)
	    {
	    }
		
		// Contains is an ordinal, case-sensitive substring test. For "Discharging\n" this first
		// test fails, because the text has a lowercase "charging", and the next branch returns
		// DISCHARGING.
		if(zStatus.Contains("Charging"))
		{
			if(zStatus.Contains("Not charging"))
			{
				return eBatteryChargeState.DISCHARGING;
			}
			else if(zStatus.Contains("Discharging"))
			{
				return eBatteryChargeState.DISCHARGING;
			}
			else
			{
				return eBatteryChargeState.CHARGING;
			}
		}
		else if(zStatus.Contains("Discharging"))
		{
			return eBatteryChargeState.DISCHARGING;
		}
		else if(zStatus.Contains("Not charging"))
		{
			return eBatteryChargeState.DISCHARGING;
		}
		else if(zStatus.Contains("Full"))
		{
			return eBatteryChargeState.FULL;
		}
		else
		{
			// Empty text from a failed read, or any unrecognised status, reaches this switch and
			// yields UNDEFINED.
			switch(zStatus)
			{
				case "Charging":
					return eBatteryChargeState.CHARGING;
				case "Discharging":
					return eBatteryChargeState.DISCHARGING;
				case "Not charging":
					return eBatteryChargeState.DISCHARGING;
				case "Full":
					return eBatteryChargeState.FULL;
				default:
					return eBatteryChargeState.UNDEFINED;
			}
		}
	}
}
