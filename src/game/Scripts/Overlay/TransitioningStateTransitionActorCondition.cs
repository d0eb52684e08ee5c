using UnityEngine;

public class TransitioningStateTransitionActorCondition : TransitionActorCondition {
	
	[SerializeField]
	private TransitionState.eState stateToGoAt;
	[SerializeField]
	private TransitionController controller;
	
	public override bool CanPlay ()
	{
		// Each target state also accepts its paired state: IN with TRANSITIONING_IN, OUT with
		// TRANSITIONING_OUT, and the reverse.
		switch(stateToGoAt)
		{
			case TransitionState.eState.IN:
			//Checking the next state incase we are in the mid-way animation point.
			if(controller.Timeline.TransitionState == TransitionState.eState.TRANSITIONING_IN)
			{
				return true;	
			}
			break;
			case TransitionState.eState.TRANSITIONING_IN:
			if(controller.Timeline.TransitionState == TransitionState.eState.IN)
			{
				return true;	
			}
			break;
			case TransitionState.eState.OUT:
			//Checking the next state incase we are in the mid-way animation point.
			if(controller.Timeline.TransitionState == TransitionState.eState.TRANSITIONING_OUT)
			{
				return true;	
			}
			break;
			case TransitionState.eState.TRANSITIONING_OUT:
			if(controller.Timeline.TransitionState == TransitionState.eState.OUT)
			{
				return true;	
			}
			break;
		}
		
		// Otherwise the current state must equal stateToGoAt.
		if(controller.Timeline.TransitionState == stateToGoAt)
		{
			return true;
		}
		
		return false;
	}
}
