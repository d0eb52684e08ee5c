/*
 * Caches the EventProcessorSystem in Start, then registers a cheat that asks it to open the
 * disconnected popup overlay.
 */
using UnityEngine;

public class CheatDisconnected : MonoBehaviour
{
	private EventProcessorSystem system;

	void Start () 
	{
		system = FindObjectOfType<EventProcessorSystem>();
		
		StaticCheatObject.RegisterForCheat( "Debug/ShowDisconnected", HandleShowDisconnected );
	}

	private void HandleShowDisconnected()
	{
		system.ProcessRequest( new GuiOpenOverlayRequest( eGuiOverlayType.DISCONNECTED_POPUP ) );
	}
}
