/*
 * Connection-help screen state holding nothing beyond its screen type.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class ConnectionHelpScreenState : TransitioningGuiScreenState, IWritableConnectionHelpScreenState
{
	public ConnectionHelpScreenState() : base(eGuiScreenType.CONNECTION_HELP)
	{
	}
}
