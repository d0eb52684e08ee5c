/*
 * Scales the object between outScale and inScale along the curve, evaluated at the current
 * transition proportion.
 */
using UnityEngine;

public class DebugObjectSizeTransition : DebugTransition
{
	[SerializeField] Vector3 inScale;
	[SerializeField] Vector3 outScale;
	[SerializeField] AnimationCurve curve;

	protected override void ReflectTransitionProp()
	{
		float curveProp = curve.Evaluate(TransitionProportion);
		Vector3 startScale, endScale;

		switch (state)
		{
			// IN shares the default branch, so every state except the two out states lerps from
			// outScale to inScale; a curve value of 0.25 from (0,0,0) to (1,1,1) gives 0.25 on
			// each axis.
			default:
			case DebugTransition.eState.IN:
				startScale = outScale;
				endScale = inScale;
				break;
			case DebugTransition.eState.OUT:
			case DebugTransition.eState.TRANSITIONING_OUT:
				startScale = inScale;
				endScale = outScale;
				break;
		}

		Vector3 progress = Vector3.Lerp(startScale, endScale, curveProp);

		transform.localScale = progress;
	}
}
