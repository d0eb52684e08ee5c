/*
 * Sets a UIBasicSprite's fill amount each time the transition proportion changes. It eases between
 * fillOut and fillIn through an AnimationCurve, and the transition state sets the direction.
 */
using UnityEngine;

// Animates a sprite's "fill" property during a UIAnimation transition.
public class NGUISpriteFillTransitionActor : TransitionActor
{
    #region EDITOR EXPOSED VARS
    [SerializeField]
    protected float fillOut;

	[SerializeField]
	protected float fillIn = 1;

    [SerializeField]
    // The sprite whose fill is animated
    private UIBasicSprite sprite;

    [SerializeField]
    protected AnimationCurve transitionCurve = AnimationCurve.Linear(0, 0, 1, 1);
    #endregion

    #region PROPERTIES
    protected virtual AnimationCurve Curve
	{
		get
		{
			return transitionCurve;
		}
	}
	#endregion

	#region TransitionActor
	protected override void HandleTransitionProportionChange(float zProp)
	{
		float initial;
		float final;

		// OUT and TRANSITIONING_OUT run from fillIn to fillOut, while IN and every other state run
		// the reverse.
		switch (transition.State)
		{
			case TransitionState.eState.IN:
			default:
			{
				initial = fillOut;
				final = fillIn;
				break;
			}

			case TransitionState.eState.OUT:
			case TransitionState.eState.TRANSITIONING_OUT:
			{
					initial = fillIn;
					final = fillOut;
					break;
			}
		}

		float progressCurve = Curve.Evaluate(zProp);
		// Mathf.Lerp clamps, so curve values outside 0..1 never overshoot. With fillOut 0, fillIn
		// 1 and the linear curve, zProp 0.25 gives 0.25 while IN and 0.75 while OUT.
		float fillAmount = Mathf.Lerp(initial, final, progressCurve);

		sprite.fillAmount = fillAmount;
	}

    protected override bool IsTargetNull()
    {
        return (sprite == null);
    }
    #endregion
}
