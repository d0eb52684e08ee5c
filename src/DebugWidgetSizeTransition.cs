/*
 * Animates a widget's width and height between sizeOut and sizeIn along a curve. Going in runs
 * from out to in, and going out runs from in to out.
 */
using UnityEngine;


public class DebugWidgetSizeTransition : DebugTransition
{
	[SerializeField]
	protected Vector2 sizeIn;
	
	[SerializeField]
	protected Vector2 sizeOut;
	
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
	
	protected override void ReflectTransitionProp()
	{
		Vector3 zOriginSize;
		Vector3 zDestSize;
		
		switch(state)
		{
			case eState.IN:
			default:
				zOriginSize = sizeOut;
				zDestSize = sizeIn;
				break;
			case eState.OUT:
			case eState.TRANSITIONING_OUT:
				zOriginSize = sizeIn;
				zDestSize = sizeOut;
				break;
		}
		
		float zEvaluateAt = Curve.Evaluate(TransitionProportion);
		
		Vector2 zVec = Vector3.Lerp(zOriginSize, zDestSize, zEvaluateAt);
		// Height is written before width. Mathf.RoundToInt rounds halves to even, so 100.5 becomes
		// 100 pixels.
		widget.height = Mathf.RoundToInt(zVec.y);
		widget.width = Mathf.RoundToInt(zVec.x);
	}
}
