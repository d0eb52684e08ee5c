/*
 * Lets a slide transition play only while the object's local position is more than distanceDiff
 * from the In or Out position for the timeline's intended state. Any other state aims at the
 * origin.
 */
using UnityEngine;

public class SlideTransitionActorCondition : TransitionActorCondition
{
	[SerializeField]
	private ObjectSlideToPosTransitionActor slideToPosActor;
	[SerializeField]
	private TransitionControllerSequenceStep timeline;

	[SerializeField]
	private float distanceDiff = 1f;//a default value - we want a small bit of tolerance

	public override bool CanPlay ()
	{
		Vector3 posToAimFor = Vector3.zero;
		
		// If any reference is missing, this logs which ones through the hierarchy logger and
		// blocks the transition instead of throwing.
		if(slideToPosActor == null || slideToPosActor.ObjectTransform == null  || timeline == null)
		{
			GameObjectLog.LogErrorHeirarchyInfo(this, "Condition met error: " + (slideToPosActor == null) + ", " + (slideToPosActor == null || slideToPosActor.ObjectTransform == null) + ", " + (timeline == null));
			return false;
		}

		DebugTransition.eState currentState = timeline.IntendedTransitionState;
		
		if(currentState == DebugTransition.eState.IN)
		{
			posToAimFor = slideToPosActor.In;
		}
		else if(currentState == DebugTransition.eState.OUT)
		{
			posToAimFor = slideToPosActor.Out;
		}
		
		// For example, a local position of (0, 0, 0) against a target of (0, 0.5, 0) is 0.5 apart,
		// which is not above 1, so the transition does not play.
		float posDifference = Vector3.Distance(slideToPosActor.ObjectTransform.localPosition, posToAimFor);
		if(posDifference > distanceDiff)
		{
			return true;
		}
        return false;
	}
}
