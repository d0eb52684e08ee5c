/*
 * Scales target between fixed outScale and inScale values along an eased curve. The direction
 * comes from the transition state, and there is an option to skip the snap caused by initialising.
 */
using UnityEngine;

public class ObjectScaleTransitionActor : TransitionActor
{
		[SerializeField]
		private Vector3 inScale = Vector3.one;

		[SerializeField]
		private Vector3 outScale = Vector3.one;

		[SerializeField]
		private AnimationCurve curve = AnimationCurve.EaseInOut (0, 0, 1, 1);

		[SerializeField]
		private Transform target;

		[SerializeField]
		private bool dontInitialise;

		private bool ignoreNextUpdate;

		public override void Initialise (bool zShow)
		{
				// This is set before base.Initialise, so the proportion-1 update that Initialise
				// triggers is ignored and the current scale is kept.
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
				Vector3 startPos = this.outScale;
				Vector3 endPos = this.inScale;
				// The endpoints stay out→in, and the proportion is inverted while going out. An
				// out transition therefore plays the curve backwards: 0.2 of the way out evaluates
				// the curve at 0.8.
				switch (transition.State) {
				case TransitionState.eState.IN:
				default:
						break;
				case TransitionState.eState.OUT:
				case TransitionState.eState.TRANSITIONING_OUT:
						zProportion = 1f - zProportion;
						break;
				}
				float proportion = curve.Evaluate (zProportion);
				Vector3 target = Vector3.Lerp (startPos, endPos, proportion);
				this.target.localScale = target;
		}

		protected override bool IsTargetNull ()
		{
				return target == null;
		}
}
