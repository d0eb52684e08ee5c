/*
 * On every proportion change, whatever its value, calls EnsureActive on the target with the
 * activate flag.
 */
using UnityEngine;

public class ObjectActivityTransitionActor : TransitionActor
{
	
	[SerializeField]
	private bool activate;
	[SerializeField]
	private GameObject target;
			
	protected override void HandleTransitionProportionChange (float zProportion)
	{
		target.EnsureActive(activate);
	}
	
	protected override bool IsTargetNull ()
	{
		return target == null;
	}
}
