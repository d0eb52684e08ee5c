/*
 * Registers three network cheats. "Network/Disconnect", which is also bound to keycode, hands
 * EventProcessorSystem a DisconnectFromServerEventArgs as if it had been received. The two HardDC
 * entries call Disconnect directly and then ask for the initial screen or the manual IP entry
 * screen. Each call looks up its scene objects with FindObjectOfType at the moment it runs.
 */
using UnityEngine;

public class DebugRestart : MonoBehaviour
{
	public KeyCode keycode;

	void Start ()
	{
		StaticCheatObject.RegisterForCheat("Network/Disconnect", Restart, keycode);
		StaticCheatObject.RegisterForCheat("Network/HardDC", this.HardDC);
		StaticCheatObject.RegisterForCheat("Network/HardDCManualIP", this.HardDCManualIP);
	}
	
	private void Restart()
	{
		EventProcessorSystem eventProcessorSys = FindObjectOfType<EventProcessorSystem>();
		eventProcessorSys.HandleReceivedEvent ( new DisconnectFromServerEventArgs(true, NetworkLibrary.eDisconnectDisplayMessage.Default));
	}

	private void HardDC()
	{
		Disconnect();

		EventProcessorSystem eventProcessorSys = FindObjectOfType<EventProcessorSystem>();
		// The screen change is requested only after Disconnect has ended the game and cleared the
		// camera effect, camera intent, answer images and answer text.
		eventProcessorSys.ProcessRequest( new GuiChangeScreenRequest( eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA) );
	}

	private void HardDCManualIP()
	{
		Disconnect();

		EventProcessorSystem eventProcessorSys = FindObjectOfType<EventProcessorSystem>();
		eventProcessorSys.ProcessRequest( new GuiChangeScreenRequest( eGuiScreenType.MANUAL_IP_ENTRY, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA) );
	}

	/// <summary>
	/// Stops the console connection through the connectivity worker, then resets party game,
	/// camera, question resource and sound state through EventProcessorSystem.
	/// </summary>
	private void Disconnect()
	{
		OneRPCConsoleConnectivityWorker worker = FindObjectOfType<OneRPCConsoleConnectivityWorker>();
		worker.Disconnect();

		EventProcessorSystem eventProcessorSys = FindObjectOfType<EventProcessorSystem>();
		eventProcessorSys.PartyGameController.EndGame();
		eventProcessorSys.CameraController.ChooseCameraEffect( eCameraEffect.NONE );
		eventProcessorSys.CameraController.SetCameraIntent( eCameraIntent.NONE );
		eventProcessorSys.QuestionResourcesController.ClearAnswerImages();
		eventProcessorSys.QuestionResourcesController.ClearAnswerTextEntry();
		eventProcessorSys.SoundWorker.StopSound( SoundEvent.eSoundEvent.CHAT_RETURN_TO_GAME );
	}
	
}
