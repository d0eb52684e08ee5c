/*
 * Sets the local z Euler angle of target from its transition's proportion. The proportion is eased
 * through transitionCurve, and the angle is interpolated between rotationOut and rotationIn.
 */
using UnityEngine;

public class ObjectRotationTransitionActor : TransitionActor
{
		[SerializeField]
		protected float rotationIn;

		[SerializeField]
		protected float rotationOut;

		[SerializeField]
		protected AnimationCurve transitionCurve;

		[SerializeField]
		protected Transform target;

		protected override void HandleTransitionProportionChange (float zProportion)
		{
				float degreesOutward = rotationOut;
				float degreesInward = rotationIn;
				float rawProportion;
				// TRANSITIONING_IN falls to the default and uses the proportion directly. Going
				// out inverts it, so the same lerp heads back toward rotationOut. For example,
				// 0.25 into an out transition gives a raw value of 0.75.
				switch (transition.State) {
				case TransitionState.eState.IN:
				default:
						rawProportion = zProportion;
						break;
				case TransitionState.eState.OUT:
				case TransitionState.eState.TRANSITIONING_OUT:
						rawProportion = (1f - zProportion);
						break;
				}


				float curveProp = transitionCurve.Evaluate (rawProportion);

				// LerpAngle takes the shorter way round, so going from 350 to 10 passes through 0
				// rather than 180.
				float newRotation = Mathf.LerpAngle (degreesOutward, degreesInward, curveProp);

				Vector3 newEulerAngles = target.localEulerAngles;
				newEulerAngles.z = newRotation;
				target.localEulerAngles = newEulerAngles;

		}

		protected override bool IsTargetNull ()
		{
				return target == null;
		}
}
