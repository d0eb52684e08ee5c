/*
 * A slide that records the target's current position as the initialised end. When basedOnSpeed is
 * set, it retimes the transition from the slide distance.
 */
using UnityEngine;

public class ObjectSlideToPosTransitionActor : ObjectSlideTransitionActor
{
		[SerializeField]
		protected bool basedOnSpeed;

		[SerializeField]
		protected float slideSpeed;

		public override void Initialise (bool zShow)
		{
				// If any condition refuses, Initialise returns before touching the endpoints, the
				// duration or the transition state.
				if (!ConditionsMet ()) {
						return;
				}
				if (zShow) {
						SetIn (targetTransform.transform.localPosition);
				} else {
						SetOut (targetTransform.transform.localPosition);
				}
				// Duration is distance over speed. For example, endpoints 6 units apart at
				// slideSpeed 2 give 3 seconds.
				if (basedOnSpeed) {
						float distance = (posIn - posOut).magnitude;
						transition.TransitionDuration = distance / slideSpeed;
				}
				base.Initialise (zShow);
		}

		public void SetIn (Vector3 zIn)
		{
				// This keeps the current posOut as the far end.
				SetSlide (zIn, posOut);
		}

		public void SetOut (Vector3 zOut)
		{
				SetSlide (posIn, zOut);
		}

		public void SetSlide (Vector3 zIn, Vector3 zOut)
		{
				posIn = zIn;
				posOut = zOut;
				// Retiming here means SetIn and SetOut also adjust the duration whenever an
				// endpoint moves.
				if (basedOnSpeed) {
						float distance = (posIn - posOut).magnitude;
						transition.TransitionDuration = distance / slideSpeed;
				}
		}
}
