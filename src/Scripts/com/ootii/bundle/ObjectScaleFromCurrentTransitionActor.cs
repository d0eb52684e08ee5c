/*
 * Scales target between outScale and inScale along an eased curve. Whichever end the actor is
 * initialised to takes the target's current scale at that moment.
 */
using UnityEngine;

public class ObjectScaleFromCurrentTransitionActor : TransitionActor
{
		[SerializeField]
		private Vector3 inScale;

		[SerializeField]
		private Vector3 outScale;

		[SerializeField]
		private AnimationCurve curve;

		[SerializeField]
		private Transform target;

		[SerializeField]
		private bool dontInitialise;

		private bool ignoreNextUpdate;

		public override void Initialise (bool zShow)
		{
				// Initialising shown records the current scale as inScale, and hidden records it
				// as outScale. The other endpoint keeps its serialized value.
				if (zShow) {
						inScale = target.localScale;
				} else {
						outScale = target.localScale;	
				}
				// The flag must be set before base.Initialise. That call makes the state push
				// proportion 1, and the flag swallows that single update, so the scale is not
				// snapped.
				if (dontInitialise) {
						ignoreNextUpdate = true;	
				}
				base.Initialise (zShow);
		}

		protected override void HandleTransitionProportionChange (float zProportion)
		{
				if (ignoreNextUpdate) {
						ignoreNextUpdate = false;
						return;
				}
				float proportion = curve.Evaluate (zProportion);
				Vector3 startPos, endPos;
				// Unlike the rotation actor, the proportion is never inverted here. Instead the
				// endpoints swap, so the curve is always evaluated forwards.
				switch (transition.State) {
				case TransitionState.eState.IN:
				default:
						startPos = outScale;
						endPos = inScale;
						break;
				case TransitionState.eState.OUT:
				case TransitionState.eState.TRANSITIONING_OUT:
						startPos = inScale;
						endPos = outScale;
						break;
				}
				Vector3 target = Vector3.Lerp (startPos, endPos, proportion);
				this.target.localScale = target;
		}

		protected override bool IsTargetNull ()
		{
				return target == null;
		}
}
