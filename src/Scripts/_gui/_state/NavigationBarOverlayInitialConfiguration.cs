/*
 * Holds the in and out transition types for a navigation bar overlay. GuiOverlayStateFactory
 * passes it to NavigationBarOverlayState, or falls back to a clone of VanillaIn when no
 * configuration of this class is given. The two fields are public as well as JsonProperty, so they
 * can be written directly even though the properties' setters are private.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class NavigationBarOverlayInitialConfiguration : GuiOverlayInitialConfiguration
{
	[JsonProperty]
	public eGuiOverlayTransitionType inTransitionType;

	[JsonProperty]
	public eGuiOverlayTransitionType outTransitionType;

	/// <summary>
	/// Assigns through the private setters, which store straight into the public fields.
	/// </summary>
	public NavigationBarOverlayInitialConfiguration(
		eGuiOverlayTransitionType zInTransitionType, eGuiOverlayTransitionType zOutTransitionType)
	{
		InTransitionType = zInTransitionType;
		OutTransitionType = zOutTransitionType;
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
	/// Reads through the properties. A null argument throws NullReferenceException.
	/// </summary>
	public static NavigationBarOverlayInitialConfiguration Clone(NavigationBarOverlayInitialConfiguration zToClone)
	{
		return new NavigationBarOverlayInitialConfiguration(zToClone.InTransitionType, zToClone.OutTransitionType);
	}
	
	public static NavigationBarOverlayInitialConfiguration VanillaIn = new NavigationBarOverlayInitialConfiguration(eGuiOverlayTransitionType.STANDARD_VANILLA, eGuiOverlayTransitionType.STANDARD_VANILLA);

	/// <summary>
	/// Shares the vanilla out transition with VanillaIn and differs only in its delayed in
	/// transition.
	/// </summary>
	public static NavigationBarOverlayInitialConfiguration DelayIn = new NavigationBarOverlayInitialConfiguration(eGuiOverlayTransitionType.DRAWING_INTRO_WITH_DELAY, eGuiOverlayTransitionType.STANDARD_VANILLA);
}
