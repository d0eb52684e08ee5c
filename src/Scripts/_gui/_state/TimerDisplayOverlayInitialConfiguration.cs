/*
 * Holds the in and out transition types for a timer display overlay. The two fields are public as
 * well as JsonProperty, so they can be changed directly even though the properties have private
 * setters. Two shared presets are offered, and Clone makes an independent copy of either.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class TimerDisplayOverlayInitialConfiguration : GuiOverlayInitialConfiguration
{
	[JsonProperty]
	public eGuiOverlayTransitionType inTransitionType;

	[JsonProperty]
	public eGuiOverlayTransitionType outTransitionType;

	public TimerDisplayOverlayInitialConfiguration(
		eGuiOverlayTransitionType zInTransitionType, eGuiOverlayTransitionType zOutTransitionType)
	{
		inTransitionType = zInTransitionType;
		outTransitionType = zOutTransitionType;
	}

	public eGuiOverlayTransitionType InTransitionType
	{
		get
		{
			return inTransitionType;
		}

		private set
		{
			inTransitionType = value;
		}
	}

	public eGuiOverlayTransitionType OutTransitionType
	{
		get
		{
			return outTransitionType;
		}

		private set
		{
			outTransitionType = value;
		}
	}

	public static TimerDisplayOverlayInitialConfiguration Clone(TimerDisplayOverlayInitialConfiguration zConfig)
	{
		// Copies through the properties. A null argument throws NullReferenceException.
		return new TimerDisplayOverlayInitialConfiguration(zConfig.InTransitionType, zConfig.OutTransitionType);
	}
	
	public static TimerDisplayOverlayInitialConfiguration VanillaIn = new TimerDisplayOverlayInitialConfiguration(eGuiOverlayTransitionType.STANDARD_VANILLA, eGuiOverlayTransitionType.STANDARD_VANILLA);

	/// <summary>
	/// Same vanilla out transition as VanillaIn; only the in transition differs.
	/// </summary>
	public static TimerDisplayOverlayInitialConfiguration DelayIn = new TimerDisplayOverlayInitialConfiguration(eGuiOverlayTransitionType.PASS_PLAY_DELAY_INTRO, eGuiOverlayTransitionType.STANDARD_VANILLA);
}
