/*
 * Registers three cheats that remove completed user creations from the writable UGC state and then
 * save that state through the debug JSON tool. One removes all creations, one only drawings and
 * one only writings; they differ only in which read-only collection they pass to RemoveCreations.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections.ObjectModel;

public class CheatRemoveUgc : SingletonMonoBehaviour<CheatRemoveUgc>
{
	private void Start()
	{
		RegisterCheats();
	}

	private void RegisterCheats()
	{
		StaticCheatObject.RegisterForCheat( "Debug/Ugc/RemoveAllUgc", RemoveAllUgc );
		StaticCheatObject.RegisterForCheat( "Debug/Ugc/RemoveAllDrawingUgc", RemoveAllDrawingUgc );
		StaticCheatObject.RegisterForCheat( "Debug/Ugc/RemoveAllWritingUgc", RemoveAllWritingUgc );
	}

	private void RemoveAllUgc()
	{
		ReadOnlyCollection<UgcCompleteCreationState> creations = SingletonMonoBehaviour<StateManager>.Instance.UGCState.CompleteCreations;
		RemoveCreations( creations );
	}

	private void RemoveAllDrawingUgc()
	{
		ReadOnlyCollection<UgcCompleteCreationState> creations = SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetCompleteCreationsOfType( eUgcChallengeType.DRAWING );
		RemoveCreations( creations );
	}

	private void RemoveAllWritingUgc()
	{
		ReadOnlyCollection<UgcCompleteCreationState> creations = SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetCompleteCreationsOfType( eUgcChallengeType.WRITING );
		RemoveCreations( creations );
	}

	private void RemoveCreations( ReadOnlyCollection<UgcCompleteCreationState> zCreations )
	{
		// Copying first means removals that change the state's collections cannot affect the loop,
		// even if the read-only collection wraps the same list.
		List<UgcCompleteCreationState> creationList = new List<UgcCompleteCreationState>( zCreations );

		IWritableUGCState state = SingletonMonoBehaviour<StateManager>.Instance.WritableUGCState;
		
		foreach ( UgcCompleteCreationState creation in creationList )
		{
			state.RemoveCompleteCreation( creation.UGCId );
		}
		
		// Saves once, after all removals, rather than once per creation.
		SingletonMonoBehaviour<DebugUGCStateJSONTool>.Instance.SaveState();
	}
}
