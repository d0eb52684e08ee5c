/*
 * Binds the Space key to a cheat that pauses the editor through Debug.Break.
 */
using UnityEngine;

public class CheatGeneric : MonoBehaviour
{
	private void Start()
	{
		StaticCheatObject.RegisterForCheat( "Generic/PauseGame", PauseGame, KeyCode.Space );
	}

	private void PauseGame()
	{
		Debug.Break();
	}
}
