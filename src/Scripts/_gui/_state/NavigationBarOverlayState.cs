/*
 * Navigation bar overlay state whose in and out transition types are copied from its configuration
 * at construction. The parameterless constructor is marked obsolete for serialization use and
 * leaves them at their defaults.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class NavigationBarOverlayState : TransitioningGuiOverlayState
{
	public NavigationBarOverlayState(NavigationBarOverlayInitialConfiguration zConfig) : base(eGuiOverlayType.NAVIGATION_BAR)
	{
		inOverlayTransitionType = zConfig.InTransitionType;
		outOverlayTransitionType = zConfig.OutTransitionType;
	}

	[System.Obsolete("For serlialization only")]
	public NavigationBarOverlayState() : base(eGuiOverlayType.NAVIGATION_BAR)
	{
		
	}
}
