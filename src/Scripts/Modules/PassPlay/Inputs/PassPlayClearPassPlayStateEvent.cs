/*
 * Input event asking the PassPlay input handler to clear the pass-play state; it carries no data.
 */
using CommunityCoreLibrary;
using UnityEngine;

public class PassPlayClearPassPlayStateEvent : PassPlayEvent
{
	#region Constructors
	public PassPlayClearPassPlayStateEvent() 
	{
	}
	#endregion
	
	public override void PerformInputHandlerHandshake(PassPlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
