/*
 * Input event carrying the pause state PassPlayWorker wants stored, sent only when that state
 * differs from the current one.
 */
using CommunityCoreLibrary;
using UnityEngine;

public class PassPlayPauseStateChangeEvent : PassPlayEvent
{
	public PassPlayState.ePauseState PauseState{get; private set;}
	#region Constructors
	public PassPlayPauseStateChangeEvent(PassPlayState.ePauseState zPauseState)
	{
		PauseState = zPauseState;
	}
	#endregion
	
	public override void PerformInputHandlerHandshake(PassPlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
