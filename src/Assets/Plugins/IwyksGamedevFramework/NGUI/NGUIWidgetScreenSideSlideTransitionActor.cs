/*
 * Slides a transform relative to a point on one edge of a fixed area that is 2048 tall and 1536
 * wide, centred on the origin. The edge anchor is added to the inherited posIn and posOut, and the
 * transform is lerped between them by the curve output.
 */
using UnityEngine;

public class NGUIWidgetScreenSideSlideTransitionActor : ObjectSlideTransitionActor
{
	public enum eScreenSide
	{
		TOP,
		BOTTOM,
		RIGHT,
		LEFT
	}

	[SerializeField]
	private eScreenSide side;

	[SerializeField]
	private float anchorProp;

	protected override void HandleTransitionProportionChange(float zProp)
	{
		Vector3 zA;
		Vector3 zB;
		// The anchor is recomputed on every update, so changing side or anchorProp takes effect
		// mid-transition.
		var anchor = GetAnchor(side, anchorProp);
		switch (transition.State)
		{
			case TransitionState.eState.IN:
			default:
				zA = anchor + posOut;
				zB = anchor + posIn;
				break;
			case TransitionState.eState.OUT:
			case TransitionState.eState.TRANSITIONING_OUT:
				zA = anchor + posIn;
				zB = anchor + posOut;
				break;
		}

		float num = Curve.Evaluate(zProp);
		var vector = Vector3.Lerp(zA, zB, num);
		targetTransform.localPosition = vector;
	}

	/// <summary>
	/// anchorProp moves the point along the chosen edge from its centre. For example, BOTTOM with
	/// 0.25 gives x = 1536 × 0.25 = 384 and y = -2048 / 2 = -1024.
	/// </summary>
	public static Vector3 GetAnchor(eScreenSide zSide, float zAnchorProp)
	{
		Vector3 zero = Vector3.zero;
		float num = 2048f;
		float num2 = 1536f;
		switch (zSide)
		{
			case eScreenSide.BOTTOM:
				zero.x = num2 * zAnchorProp;
				zero.y = (0f - num) / 2f;
				break;
			case eScreenSide.TOP:
				zero.x = num2 * zAnchorProp;
				zero.y = num / 2f;
				break;
			case eScreenSide.RIGHT:
				// Side edges use the 2048 span along y and sit at x = ±768.
				zero.y = num * zAnchorProp;
				zero.x = num2 / 2f;
				break;
			case eScreenSide.LEFT:
				zero.y = num * zAnchorProp;
				zero.x = (0f - num2) / 2f;
				break;
		}

		return zero;
	}
}
