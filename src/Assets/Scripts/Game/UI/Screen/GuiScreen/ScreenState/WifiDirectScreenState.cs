/*
 * Transitioning screen state for the WIFI_DIRECT screen, with no extra fields.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class WifiDirectScreenState : TransitioningGuiScreenState
{
	public WifiDirectScreenState() : base(eGuiScreenType.WIFI_DIRECT)
	{
	}
}
