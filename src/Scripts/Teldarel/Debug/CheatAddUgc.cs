/*
 * Registers a Debug/Ugc/AddUgc cheat that only sets a flag, which other code can read or clear
 * through ShowReplications; nothing here clears it.
 */
using UnityEngine;

public class CheatAddUgc : SingletonMonoBehaviour<CheatAddUgc>
{
	private bool	showReplications			= false;

	public bool ShowReplications
	{
		get
		{
			return showReplications;
		}
		set
		{
			showReplications = value;
		}
	}

	private void Start()
	{
		StaticCheatObject.RegisterForCheat( "Debug/Ugc/AddUgc", ReplicateUgc );
	}

	private void ReplicateUgc()
	{
		showReplications = true;
	}
}
