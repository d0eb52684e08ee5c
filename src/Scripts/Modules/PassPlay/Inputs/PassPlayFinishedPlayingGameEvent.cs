/*
 * Input event signalling that the pass-play game is over, sent when a game is finished or quit; it
 * carries no data.
 */
using CommunityCoreLibrary;
using UnityEngine;

public class PassPlayFinishedPlayingGameEvent : PassPlayEvent
{
	#region Constructors
	public PassPlayFinishedPlayingGameEvent() 
	{
	}
	#endregion
	
	public override void PerformInputHandlerHandshake(PassPlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
