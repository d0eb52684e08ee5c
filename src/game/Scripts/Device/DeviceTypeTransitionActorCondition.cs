/*
 * Lets a transition play only when the running device's type equals the configured deviceType.
 */
using UnityEngine;

public class DeviceTypeTransitionActorCondition : TransitionActorCondition
{
	[SerializeField]
	private eDeviceType deviceType;
	
	public override bool CanPlay ()
	{
		if(DeviceInformation.DeviceType == deviceType)
		{
			return true;
		}
		
		return false;
	}
}
