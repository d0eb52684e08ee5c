/*
 * Moves the local position between posOut and posIn by lerping along a curve at the base
 * transition proportion. Going in runs from out to in, and going out runs from in to out. Curve is
 * virtual, so subclasses can supply another curve.
 */
using UnityEngine;


public class DebugSlideTransition : DebugTransition
{
	[SerializeField]
	protected Vector3 posIn;
	
	[SerializeField]
	protected Vector3 posOut;
	
	[SerializeField]
	protected AnimationCurve transitionCurve;
	
	
	protected virtual AnimationCurve Curve
	{
		get
		{
			return transitionCurve;
		}
	}
	
	protected override void ReflectTransitionProp()
	{
		Vector3 zOriginPos;
		Vector3 zDestPos;
		
		switch(state)
		{
			case eState.IN:
			default:
				zOriginPos = posOut;
				zDestPos = posIn;
				break;
			case eState.OUT:
			case eState.TRANSITIONING_OUT:
				zOriginPos = posIn;
				zDestPos = posOut;
				break;
		}
		
		// Vector3.Lerp clamps its factor, so a curve that overshoots 0..1 stops at the end points.
		float zEvaluateAt = Curve.Evaluate(TransitionProportion);
		
		Vector3 zVec = Vector3.Lerp(zOriginPos, zDestPos, zEvaluateAt);
		transform.localPosition = zVec;
	}
	
	
	public Vector3 PosIn
	{
		set
		{
			posIn = value;
		}
		get
		{
			return posIn;
		}
	}
	
	public Vector3 PosOut
	{
		set
		{
			posOut = value;
		}
		get
		{
			return posOut;
		}
	}
}
