/*
 * Offers a toggle that forwards the force-show flag as a request and keeps a local copy for the
 * toggle to read back, plus a cheat that clears tutorial stats in the writable telemetry state.
 */
using UnityEngine;

public class CheatForceShowTutorial : SingletonMonoBehaviour<CheatForceShowTutorial>
{
	private bool forceShow = false;
	private void Start()
	{
		StaticCheatObject.RegisterBooleanToggleCheat( "Debug/Tutorials/ForceShow", SetForceShow, GetForceShow );
		StaticCheatObject.RegisterForCheat( "Debug/Tutorials/Clear", ClearTutorials );
	}

	private void SetForceShow( bool zForceShow )
	{
		forceShow = zForceShow;
		EventProcessorSystem system = FindObjectOfType<EventProcessorSystem>();
		system.ProcessRequest( new CheatSetTutorialForceShowRequest( forceShow ) );
	}

	/// <summary>
	/// Reports the last value set here, not a value read from the tutorial system.
	/// </summary>
	private bool GetForceShow()
	{
		return forceShow;
	}

	private void ClearTutorials()
	{
		IWritableAppTelemetryState state = SingletonMonoBehaviour<StateManager>.Instance.AppTelemetryState;
		state.ClearTutorialStats();
	}
}
