/*
 * Registers a cheat that sets a fixed player name, acting only while the current screen is the
 * name entry screen.
 */
using UnityEngine;

public class CheatSetPlayerName : MonoBehaviour 
{
	void Start ()
	{
		StaticCheatObject.RegisterForCheat( "Debug/Text/SetPlayerName", SetPlayerName );
	}

	private void SetPlayerName()
	{
		EventProcessorSystem system = FindObjectOfType<EventProcessorSystem>();
		
		bool currentScreenIsNull = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen == null;
		// The null check comes first, so ScreenType is never read from a missing screen.
		bool currentScreenIsNameEntry = currentScreenIsNull == false && SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType == eGuiScreenType.NAME_ENTRY; 
		if ( currentScreenIsNull == false && currentScreenIsNameEntry )
		{
			system.GuiController.Screens.NameEntryScreenController.ChangeName( "PLAYER_CHEAT" );
		}
	}
}
