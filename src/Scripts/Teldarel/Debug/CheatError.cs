/*
 * Registers two cheats that log a fixed error and a fixed warning, passing this component as
 * context so each console entry points back to it.
 */
using UnityEngine;

public class CheatError : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		StaticCheatObject.RegisterForCheat( "teldarel/Error", Error );
		StaticCheatObject.RegisterForCheat( "teldarel/Warning", Warning );
	}

	private void Error()
	{
		Debug.LogError( "TeldarelError", this );
	}

	private void Warning()
	{
		Debug.LogWarning( "TeldarelWarning", this );
	}
}
