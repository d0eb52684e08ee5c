/*
 * Registers a cheat that requests a change to the general holding screen, with standard vanilla
 * transitions both ways, no small camera and normal priority.
 */
using UnityEngine;

public class CheatGoToScreen : MonoBehaviour 
{
	[SerializeField]
	private eGuiScreenType	screen;

	private void Start () 
	{
		StaticCheatObject.RegisterForCheat( "Teldarel/GoToScreen", GoToScreen );
	}

	private void GoToScreen()
	{
		EventProcessorSystem system = FindObjectOfType<EventProcessorSystem>();
		system.ProcessRequest( new GuiChangeScreenRequest(
				eGuiScreenType.GENERAL_HOLDING,
				eGuiScreenTransitionType.STANDARD_VANILLA,
				eGuiScreenTransitionType.STANDARD_VANILLA,
				HoldingScreenInitialConfiguration.WithoutSmallCamera,
				GuiChangeScreenRequest.eChangePriority.NORMAL ) );
	}
}
