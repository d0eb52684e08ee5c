/*
 * Turns the local z rotation between rotationOut and rotationIn, sampling its curve at the shared
 * transition proportion from the DebugTransition base.
 */
using UnityEngine;


public class DebugRotationTransition : DebugTransition
{
	/// <summary>
	/// Local z rotation
	/// </summary>
	[SerializeField]
	protected float rotationIn;
	
	/// <summary>
	/// Local z rotation
	/// </summary>
	[SerializeField]
	protected float rotationOut;
	
	[SerializeField]
	protected AnimationCurve transitionCurve;
	
	
	private Transform cachedTransform;
	
	
	protected virtual void Awake()
	{
		cachedTransform = transform;
	}
	
	/// <summary>
	/// Going in, the curve is sampled forward. Going out, it is sampled at 1 − proportion, so
	/// proportion 0.25 while leaving samples at 0.75. LerpAngle takes the shortest way round, so
	/// 350 to 10 passes through 0.
	/// </summary>
	protected override void ReflectTransitionProp()
	{
		float zStart = rotationOut;
		float zEnd = rotationIn;
		float zTimeFactor;
		
		switch(state)
		{
			case eState.IN:
			default:
				zTimeFactor = TransitionProportion;
				break;
			case eState.OUT:
			case eState.TRANSITIONING_OUT:
				zTimeFactor = 1f - TransitionProportion;
				break;
		}
		
		float zEvaluateAt = transitionCurve.Evaluate(zTimeFactor);
		
		float zAngle = Mathf.LerpAngle(zStart, zEnd, zEvaluateAt);
		Vector3 zLocalEuler = cachedTransform.localEulerAngles;
		zLocalEuler.z = zAngle;
		
		cachedTransform.localEulerAngles = zLocalEuler;
	}
}
