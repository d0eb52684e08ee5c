/*
 * Exposes the party game's UGC enabled state as an enum slider. Setting a new value feeds a
 * PartyGameUgcEnabledEventArgs into the system as if it had been received.
 */
using UnityEngine;

public class CheatUgcEnabled : MonoBehaviour 
{
	private EventProcessorSystem system;

	void Start () 
	{
		system = FindObjectOfType<EventProcessorSystem>();

		StaticCheatObject.RegisterEnumSliderCheat( "DebugServer/UgcEnabledState", typeof( eUgcEnabledState ), SetEnabledState, GetEnabledState );
	}

	private void SetEnabledState( System.Enum zState )
	{
		eUgcEnabledState enabledState = ( eUgcEnabledState )zState;
		
		// Choosing the value that is already set raises no event.
		if ( SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.UgcEnabled != enabledState )
		{
			system.HandleReceivedEvent( new PartyGameUgcEnabledEventArgs( enabledState ) );
		}
	}

	private System.Enum GetEnabledState()
	{
		return ( System.Enum )( SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.UgcEnabled );
	}
}
