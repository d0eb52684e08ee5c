/*
 * Fades an NGUI widget between colourIn and colourOut, picking the direction from the transition
 * state and easing through the curve. It can also switch the widget's GameObject off whenever the
 * blended alpha reaches zero.
 */
using UnityEngine;

public class NGUIWidgetColourTransitionActor : TransitionActor
{
	[SerializeField]
	protected bool switchOffWhenInvisible;

	[SerializeField]
	protected UIWidget sprite;

	[SerializeField]
	protected Color colourIn = Color.white;

	/// <summary>
	/// By default the out colour is white with zero alpha, so the fade changes only opacity.
	/// </summary>
	[SerializeField]
	protected Color colourOut = new Color(1f, 1f, 1f, 0f);

	/// <summary>
	/// The default curve is linear from (0,0) to (1,1), which makes the lerp factor equal the
	/// proportion.
	/// </summary>
	[SerializeField]
	protected AnimationCurve transitionCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

	protected virtual AnimationCurve Curve
	{
		get
		{
			return transitionCurve;
		}
	}

	public Color ColourIn
	{
		get
		{
			return colourIn;
		}
	}

	public Color ColourOut
	{
		get
		{
			return colourOut;
		}
	}

	public UIWidget Sprite
	{
		get
		{
			return sprite;
		}
	}

	protected override void HandleTransitionProportionChange(float zProportion)
	{
		Color zA;
		Color zB;
		switch (transition.State)
		{
			case TransitionState.eState.IN:
			default:
				zA = colourOut;
				zB = colourIn;
				break;
			case TransitionState.eState.OUT:
			case TransitionState.eState.TRANSITIONING_OUT:
				zA = colourIn;
				zB = colourOut;
				break;
		}

		float num = Curve.Evaluate(zProportion);
		Color color = Color.Lerp(zA, zB, num);
		// With this flag set, the object stays active only while the blended alpha is above 0. For
		// example, curve output 1 while going OUT gives alpha 0 and deactivates it.
		if (switchOffWhenInvisible)
		{
			if (sprite == null)
			{
				GameObjectLog.LogErrorHeirarchyInfo(this, "I AM ERROR!");
			}
			else
			{
				sprite.gameObject.EnsureActive(color.a > 0f);
			}
		}

		sprite.color = color;
	}

	protected override bool IsTargetNull()
	{
		return sprite == null;
	}
}
