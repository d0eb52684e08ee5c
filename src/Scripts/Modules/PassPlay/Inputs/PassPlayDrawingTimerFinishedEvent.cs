/*
 * Input event signalling that the pass-play drawing countdown has run out; it carries no data.
 */
using CommunityCoreLibrary;
using UnityEngine;

public class PassPlayDrawingTimerFinishedEvent : PassPlayEvent
{
	#region Constructors
	public PassPlayDrawingTimerFinishedEvent() 
	{
	}
	#endregion
	
	public override void PerformInputHandlerHandshake(PassPlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
