/*
 * Holds the in and out transition types that an intro slides overlay state copies when it is
 * built. Json.NET serializes it opt-in, so only the two JsonProperty fields are written. Two
 * shared presets are offered, and Clone makes an independent instance from any of them.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class IntroSlidesOverlayInitialConfiguration : GuiOverlayInitialConfiguration
{
	[JsonProperty]
	private eGuiOverlayTransitionType inTransitionType;

	[JsonProperty]
	private eGuiOverlayTransitionType outTransitionType;


	public IntroSlidesOverlayInitialConfiguration(eGuiOverlayTransitionType zInType, eGuiOverlayTransitionType zOutType)
	{
		inTransitionType = zInType;
		outTransitionType = zOutType;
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
	/// Copies both fields into a new instance, so changing the copy never touches the preset it
	/// came from. A null argument throws NullReferenceException.
	/// </summary>
	public static IntroSlidesOverlayInitialConfiguration Clone(IntroSlidesOverlayInitialConfiguration zConfig)
	{
		return new IntroSlidesOverlayInitialConfiguration(zConfig.inTransitionType, zConfig.outTransitionType);
	}
	
	/// <summary>
	/// Both directions use STANDARD_VANILLA.
	/// </summary>
	public static IntroSlidesOverlayInitialConfiguration VanillaIn = new IntroSlidesOverlayInitialConfiguration(eGuiOverlayTransitionType.STANDARD_VANILLA, eGuiOverlayTransitionType.STANDARD_VANILLA);

	/// <summary>
	/// Same out transition as VanillaIn; only the in transition differs.
	/// </summary>
	public static IntroSlidesOverlayInitialConfiguration FromOptionsMenu = new IntroSlidesOverlayInitialConfiguration(eGuiOverlayTransitionType.INTRO_SLIDES_MENU_INTRO, eGuiOverlayTransitionType.STANDARD_VANILLA);
}
