/*
 * Input event that starts a pass-play game, sent first by PassPlayWorker's StartGame; it carries
 * no data.
 */
using CommunityCoreLibrary;
using UnityEngine;

public class StartPassPlayEvent : PassPlayEvent
{
	#region Constructors
	public StartPassPlayEvent() 
	{
	}
	#endregion
	
	public override void PerformInputHandlerHandshake(PassPlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
