/*
 * Input event telling the PassPlay handler to stop drawing, sent once the countdown drops below 0.
 */
using CommunityCoreLibrary;
using UnityEngine;

public class PassPlayStopDrawingEvent : PassPlayEvent
{
	#region Constructors
	public PassPlayStopDrawingEvent() 
	{
	}
	#endregion
	
	public override void PerformInputHandlerHandshake(PassPlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
