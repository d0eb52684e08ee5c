/*
 * Debug server setup screen state holding only its screen type.
 */
using System;

[Serializable]
public class DebugServerSetupState : TransitioningGuiScreenState
{
	public DebugServerSetupState() : base(eGuiScreenType.DEBUG_SERVER_SETUP)
	{
	}
}
