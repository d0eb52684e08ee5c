/*
 * Base slide actor that moves targetTransform's local position between Out and In along an eased
 * curve. The direction is picked from the transition state. Subclasses change the endpoints
 * through posIn and posOut, or by overriding In, Out or Curve.
 */
using UnityEngine;

public class ObjectSlideTransitionActor : TransitionActor
{
		[SerializeField]
		protected Vector3 posIn;

		[SerializeField]
		protected Vector3 posOut;

		[SerializeField]
		protected Transform targetTransform;

		[SerializeField]
		private bool dontInitialise;

		private bool ignoreNextUpdate;

		[SerializeField]
		protected AnimationCurve transitionCurve = AnimationCurve.EaseInOut (0, 0, 1, 1);

		/// <summary>
		/// Virtual so subclasses can supply a different curve; the update reads the curve only
		/// through this property.
		/// </summary>
		protected virtual AnimationCurve Curve {
				get {
						return transitionCurve;	
				}
		}

		public Transform ObjectTransform {
				get {
						return targetTransform;	
				}
		}

		/// <summary>
		/// The update reads endpoints through In and Out, not the fields, so overrides take effect
		/// on every frame.
		/// </summary>
		public virtual Vector3 In {
				get {
						return posIn;
				}
				set {
						posIn = value;
				}
		}

		public virtual Vector3 Out {
				get {
						return posOut;
				}
				set {
						posOut = value;
				}
		}

		public override void Initialise (bool zShow)
		{
				// The flag is set before base.Initialise so the proportion-1 push from Initialise
				// is skipped and the object stays where it is.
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
				Vector3 startPos;
				Vector3 endPos;
				// IN and TRANSITIONING_IN (the default) run Out→In, while OUT and
				// TRANSITIONING_OUT run In→Out. The curve is always evaluated forwards; with the
				// default EaseInOut, proportion 0.5 lands at the midpoint.
				switch (transition.State) {
				case TransitionState.eState.IN:
				default:
						startPos = Out;
						endPos = In;
						break;
				case TransitionState.eState.OUT:
				case TransitionState.eState.TRANSITIONING_OUT:
						startPos = In;
						endPos = Out;
						break;
				}
				float proportion = Curve.Evaluate (zProportion);
				Vector3 target = Vector3.Lerp (startPos, endPos, proportion);
				this.targetTransform.localPosition = target;
		}

		protected override bool IsTargetNull ()
		{
				return targetTransform == null;
		}
}
