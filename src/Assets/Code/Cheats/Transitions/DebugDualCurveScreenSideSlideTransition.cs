/*
 * Uses outCurve only while transitioning out; every other state uses the base curve.
 */
using UnityEngine;

public class DebugDualCurveScreenSideSlideTransition : DebugScreenSideSlideTransition {
	[SerializeField] AnimationCurve outCurve;

	protected override AnimationCurve Curve {
		get {
			switch( state ) {
				case eState.TRANSITIONING_IN:
					return base.Curve;
				case eState.TRANSITIONING_OUT:
					return outCurve;
				default:
					return base.Curve;
			}
		}
	}
}
