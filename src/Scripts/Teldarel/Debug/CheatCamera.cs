using UnityEngine;

public class CheatCamera : MonoBehaviour 
{
	void Start () 
	{
		StaticCheatObject.RegisterForCheat( "Overlays/TimeoutCamera", TimeoutCamera );
	}

	private void TimeoutCamera()
	{
		EventProcessorSystem meatWadConnection = FindObjectOfType<EventProcessorSystem>() as EventProcessorSystem;
		meatWadConnection.ProcessRequest( new CameraShutdownTurnOffRequest() );
	}
}
