/*
 * Input event carrying the point to start the drawing-timer sound from, which PassPlayWorker sends
 * as a fraction of the drawing duration already used.
 */
using CommunityCoreLibrary;
using UnityEngine;

public class PassPlayStartDrawingTimerSoundFromPointEvent : PassPlayEvent
{
	public float TimeToStartAt{get; private set;}

	#region Constructors
	public PassPlayStartDrawingTimerSoundFromPointEvent(float zTime)
	{
		TimeToStartAt = zTime;
	}
	#endregion
	
	public override void PerformInputHandlerHandshake(PassPlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
