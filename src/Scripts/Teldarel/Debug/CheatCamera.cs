/*
 * Adds a cheat that finds the scene's EventProcessorSystem each time it is used and sends it a
 * CameraShutdownTurnOffRequest.
 */
using UnityEngine;

public class CheatCamera : MonoBehaviour 
{
	void Start () 
	{
		StaticCheatObject.RegisterForCheat( "Overlays/TimeoutCamera", TimeoutCamera );
	}

	private void TimeoutCamera()
	{
		EventProcessorSystem system = FindObjectOfType<EventProcessorSystem>();
		system.ProcessRequest( new CameraShutdownTurnOffRequest() );
	}
}
