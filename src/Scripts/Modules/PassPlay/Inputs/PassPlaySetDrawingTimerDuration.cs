/*
 * Input event carrying the drawing countdown length, which PassPlayWorker sends right after the
 * start event.
 */
using CommunityCoreLibrary;
using UnityEngine;

public class PassPlaySetDrawingTimerDurationEvent : PassPlayEvent
{
	public float DrawingTimerDuration{get; private set;}

	#region Constructors
	public PassPlaySetDrawingTimerDurationEvent(float zDuration)
	{
		DrawingTimerDuration = zDuration;
	}
	#endregion
	
	public override void PerformInputHandlerHandshake(PassPlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
