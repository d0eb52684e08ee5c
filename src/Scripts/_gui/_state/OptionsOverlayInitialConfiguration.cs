/*
 * Holds the in and out transition types for an options overlay, which OptionsOverlayState copies
 * in its constructor. Json.NET writes only the two private JsonProperty fields. Two shared presets
 * are offered, and Clone makes an independent copy of either.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class OptionsOverlayInitialConfiguration : GuiOverlayInitialConfiguration
{
	[JsonProperty]
	private eGuiOverlayTransitionType inTransitionType;

	[JsonProperty]
	private eGuiOverlayTransitionType outTransitionType;


	public OptionsOverlayInitialConfiguration(eGuiOverlayTransitionType zInTransitionType, eGuiOverlayTransitionType zOutTransitionType)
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

	/// <summary>
	/// Reads the private fields directly. A null argument throws NullReferenceException.
	/// </summary>
	public static OptionsOverlayInitialConfiguration Clone(OptionsOverlayInitialConfiguration zConfig)
	{
		return new OptionsOverlayInitialConfiguration(zConfig.inTransitionType, zConfig.outTransitionType);
	}

	/// <summary>
	/// Both directions use STANDARD_VANILLA.
	/// </summary>
	public static OptionsOverlayInitialConfiguration VanillaIn = new OptionsOverlayInitialConfiguration(eGuiOverlayTransitionType.STANDARD_VANILLA, eGuiOverlayTransitionType.STANDARD_VANILLA);

	/// <summary>
	/// Same vanilla out transition as VanillaIn; only the in transition differs.
	/// </summary>
	public static OptionsOverlayInitialConfiguration InitialScreenIn = new OptionsOverlayInitialConfiguration(eGuiOverlayTransitionType.INITIAL_SCREEN_OPTIONS_INTRO, eGuiOverlayTransitionType.STANDARD_VANILLA);
}
