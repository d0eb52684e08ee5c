/*
 * Registers a cheat under an inspector-set name and optional key that pauses the editor through
 * Debug.Break.
 */
using UnityEngine;

public class CheatDebugBreak : MonoBehaviour 
{
	public KeyCode keycode = KeyCode.None;
	public string cheatName = string.Empty;

	private void Start()
	{
		StaticCheatObject.RegisterForCheat( cheatName, DebugBreak, keycode );
	}

	private void DebugBreak()
	{
		Debug.Break();
	}
}
