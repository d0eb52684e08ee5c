/*
 * Lets a size transition play only while the widget's localSize is more than sizeDiff away from
 * the size for the intended state. States other than IN and OUT aim at (0, 0).
 */
using UnityEngine;

public class WidgetSizeTransitionActorCondition : TransitionActorCondition
{
	[SerializeField]
	private NGUIWidgetSizeTransitionActor actor;
	[SerializeField]
	private TransitionControllerSequenceStep timeline;
	
	[SerializeField]
	private float sizeDiff = 0.5f;//a default value - we want a small bit of tolerance
	
	public override bool CanPlay ()
	{
		Vector2 sizeToAimFor = Vector2.zero;
		
		DebugTransition.eState currentState = timeline.IntendedTransitionState;
		if(currentState == DebugTransition.eState.IN)
		{
			sizeToAimFor = actor.ObjectIn;
		}
		else if(currentState == DebugTransition.eState.OUT)
		{
			sizeToAimFor = actor.ObjectOut;
		}
		
		// This is the Euclidean distance. For example, (100, 50) against (100, 50.3) gives 0.3,
		// which is not above 0.5, so the transition does not play.
		float sizeDifference = Vector2.Distance(actor.WidgetTarget.localSize, sizeToAimFor);
		if(sizeDifference > sizeDiff)
		{
			return true;
		}
        return false;
	}
	
}
