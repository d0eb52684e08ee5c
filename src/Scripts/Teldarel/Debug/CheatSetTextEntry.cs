/*
 * Registers a cheat that enters a fixed answer on the text entry screen. The answer goes to the
 * UGC controller for challenge questions and to the party game controller for party game text
 * entry.
 */
using UnityEngine;

public class CheatSetTextEntry : MonoBehaviour 
{
	void Start ()
	{
		StaticCheatObject.RegisterForCheat( "Debug/Text/SetTextEntry", SetTextEntry );
	}

	private void SetTextEntry()
	{
		string answer = "This is a text answer and it's rather witty.";
		
		EventProcessorSystem system = FindObjectOfType<EventProcessorSystem>();
		
		// Expects the current screen to be a TextEntryScreenState; any other intent does nothing.
		TextEntryScreenState screen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TextEntryScreenState;
		if ( screen.Intent == eTextEntryScreenIntent.CHALLENGE_QUESTION )
		{
			system.UgcController.SetActiveWritingCreationText( answer );
		}
		else if ( screen.Intent == eTextEntryScreenIntent.PARTY_GAME_TEXT_ENTRY )
		{
			system.PartyGameController.SetTextEntryAnswer( answer );
		}
	}
}
