/*
 * Tweens an NGUI widget's width and height. HandleTransitionProportionChange gets its endpoints
 * from the virtual GetFromTo, which lets subclasses supply other sources, then lerps by the curve
 * output and writes rounded sizes. Either axis can be frozen.
 */
using UnityEngine;

public class NGUIWidgetSizeTransitionActor : TransitionActor
{
	[SerializeField]
	protected Vector2 sizeIn;

	[SerializeField]
	protected Vector2 sizeOut;

	[SerializeField]
	protected bool freezeX;

	[SerializeField]
	protected bool freezeY;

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

	public UIWidget WidgetTarget
	{
		get
		{
			return widget;
		}
	}

	public Vector2 ObjectIn
	{
		get
		{
			return sizeIn;
		}
	}

	public Vector2 ObjectOut
	{
		get
		{
			return sizeOut;
		}
	}

	protected override void HandleTransitionProportionChange(float zProportion)
	{
		// These zero values are only placeholders for the ref arguments, and GetFromTo overwrites
		// both on every path.
		var zero = Vector2.zero;
		var zero2 = Vector2.zero;
		GetFromTo(ref zero, ref zero2);
		float num = Curve.Evaluate(zProportion);
		var vector = Vector2.Lerp(zero, zero2, num);
		// A frozen axis keeps whatever size the widget already has.
		if (!freezeY)
		{
			// For example, going from height 100 to 200 with curve output 0.37 gives 137.
			widget.height = Mathf.RoundToInt(vector.y);
		}

		if (!freezeX)
		{
			widget.width = Mathf.RoundToInt(vector.x);
		}
	}

	protected virtual void GetFromTo(ref Vector2 from, ref Vector2 to)
	{
		switch (transition.State)
		{
			case TransitionState.eState.IN:
			default:
				from = sizeOut;
				to = sizeIn;
				break;
			case TransitionState.eState.OUT:
			case TransitionState.eState.TRANSITIONING_OUT:
				from = sizeIn;
				to = sizeOut;
				break;
		}
	}

	protected override bool IsTargetNull()
	{
		return widget == null;
	}
}
