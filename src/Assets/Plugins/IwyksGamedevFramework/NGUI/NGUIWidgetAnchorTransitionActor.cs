/*
 * Animates the four anchors of an NGUI widget between two serialized anchor sets as a transition
 * proportion changes. Each update picks a direction from the transition state, reshapes the
 * proportion through the curve, and then Lerp writes every edge through SetAnchor.
 */
using System;
using UnityEngine;

public class NGUIWidgetAnchorTransitionActor : TransitionActor
{
	[Serializable]
	public class AnchorSet
	{
		public enum eType
		{
			ABSOLUTE,
			RELATIVE
		}

		public eType type;
		public float left;
		public float right;
		public float bottom;
		public float top;
	}

	[SerializeField]
	private AnchorSet anchorsIn;

	[SerializeField]
	private AnchorSet anchorsOut;

	[SerializeField]
	protected AnimationCurve transitionCurve;

	[SerializeField]
	protected UIWidget widget;

	protected virtual AnimationCurve Curve
	{
		get
		{
			return transitionCurve;
		}
	}

	protected override void HandleTransitionProportionChange(float zProportion)
	{
		// IN, and any state not listed below, runs from anchorsOut to anchorsIn. OUT and
		// TRANSITIONING_OUT run the reverse way.
		AnchorSet zA;
		AnchorSet zB;
		switch (transition.State)
		{
			case TransitionState.eState.IN:
			default:
				zA = anchorsOut;
				zB = anchorsIn;
				break;
			case TransitionState.eState.OUT:
			case TransitionState.eState.TRANSITIONING_OUT:
				zA = anchorsIn;
				zB = anchorsOut;
				break;
		}

		// The curve output is the lerp factor, so a curve that overshoots past 1 pushes the
		// anchors beyond the target set.
		float num = Curve.Evaluate(zProportion);
		Lerp(zA, zB, num);
	}

	public void Lerp(AnchorSet a, AnchorSet b, float lerp)
	{
		float value = Mathf.Lerp(a.left, b.left, lerp);
		float value2 = Mathf.Lerp(a.right, b.right, lerp);
		float value3 = Mathf.Lerp(a.bottom, b.bottom, lerp);
		float value4 = Mathf.Lerp(a.top, b.top, lerp);
		// Only a.type decides whether the absolute or the relative offset is written. b.type is
		// not read, so whichever set is the starting end sets the mode.
		SetAnchor(widget.leftAnchor, value, a.type);
		SetAnchor(widget.rightAnchor, value2, a.type);
		SetAnchor(widget.bottomAnchor, value3, a.type);
		SetAnchor(widget.topAnchor, value4, a.type);
	}

	public void SetAnchor(UIRect.AnchorPoint anchor, float value, AnchorSet.eType type)
	{
		switch (type)
		{
			case AnchorSet.eType.ABSOLUTE:
				// Absolute offsets are whole pixels, so for example 10.6 becomes 11.
				anchor.absolute = Mathf.RoundToInt(value);
				break;
			case AnchorSet.eType.RELATIVE:
				anchor.relative = value;
				break;
		}
	}

	protected override bool IsTargetNull()
	{
		return widget == null;
	}
}
