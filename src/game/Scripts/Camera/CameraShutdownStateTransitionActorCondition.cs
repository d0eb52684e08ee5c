/*
 * Lets a transition play only when the camera's shutdown-state flag equals the openCamera setting.
 */
using UnityEngine;

public class CameraShutdownStateTransitionActorCondition : TransitionActorCondition
{
	
	[SerializeField]
	private bool openCamera;
			
	public override bool CanPlay ()
	{
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.ShutdownStateIsOn == openCamera)
		{
			return true;
		}
		
		return false;
	}
	
	
}
