/*
 * Answers the initial intro screen's event by changing to the initial screen with IMMEDIATE
 * priority and no initial configuration.
 */
using UnityEngine;

public class InitialIntroScreenInputHandler : InputHandler
{
	public void HandleEvent(InitialIntroScreenEventArgs zE)
	{
		SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.IMMEDIATE));
	}
}
