/*
 * Input event signalling that the drawing countdown has left READY and begun; it carries no data.
 */
using CommunityCoreLibrary;
using UnityEngine;

public class PassPlayDrawingTimerStartedEvent : PassPlayEvent
{
	#region Constructors
	public PassPlayDrawingTimerStartedEvent() 
	{
	}
	#endregion
	
	public override void PerformInputHandlerHandshake(PassPlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
