/*
 * Binds a boolean toggle cheat directly to the inspector-assigned connectivity worker's
 * KeepDiscoverabilityOn, so the toggle both writes and reads the worker's own value.
 */
using UnityEngine;

public class CheatDiscoverability : SingletonMonoBehaviour<CheatDiscoverability>
{
	[SerializeField]
	private OneRPCConsoleConnectivityWorker worker = null;
	
	private void Start()
	{
		StaticCheatObject.RegisterBooleanToggleCheat( "Debug/Consoles/KeepDiscoverabilityOn", SetDiscoverabilityOn, GetDiscoverabilityOn );
	}

	private void SetDiscoverabilityOn( bool zValue )
	{
		worker.KeepDiscoverabilityOn = zValue;
	}

	private bool GetDiscoverabilityOn()
	{
		return worker.KeepDiscoverabilityOn;
	}
}
