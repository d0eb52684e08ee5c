/*
 * Caches the EventProcessorSystem in Start. The cheat clones the WIFI connection warning
 * configuration and opens the connection warning overlay with it.
 */
using UnityEngine;

public class CheatNoWifi : MonoBehaviour 
{
	private EventProcessorSystem system;

	void Start () 
	{
		system = FindObjectOfType<EventProcessorSystem>();
		
		StaticCheatObject.RegisterForCheat( "Debug/ShowNoWiFi", HandleShowingNoWiFiWarning );
	}

	private void HandleShowingNoWiFiWarning()
	{
		ConnectionWarningPopupOverlayInitialConfiguration overlayConfig = ConnectionWarningPopupOverlayInitialConfiguration.Clone( eConnectionWarningPopupType.WIFI );
		system.ProcessRequest( new GuiOpenOverlayRequest( eGuiOverlayType.CONNECTION_WARNING, overlayConfig ) );
	}
}
