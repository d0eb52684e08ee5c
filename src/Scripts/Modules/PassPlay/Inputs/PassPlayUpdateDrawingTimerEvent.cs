/*
 * Input event carrying the new remaining countdown time, computed each time PassPlayWorker
 * advances the timer.
 */
using CommunityCoreLibrary;
using UnityEngine;

public class PassPlayUpdateDrawingTimerEvent : PassPlayEvent
{
	public float DrawingTimer{get; private set;}

	#region Constructors
	public PassPlayUpdateDrawingTimerEvent(float zDrawingTimer)
	{
		DrawingTimer = zDrawingTimer;
	}
	#endregion
	
	public override void PerformInputHandlerHandshake(PassPlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
