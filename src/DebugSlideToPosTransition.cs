/*
 * A slide whose end points can be set from code. When basedOnSpeed is set, Awake and every
 * SetSlide recompute the duration as distance over slideSpeed, so 300 units at 600 per second
 * takes 0.5 seconds.
 */
using UnityEngine;


public class DebugSlideToPosTransition : DebugSlideTransition
{
	[SerializeField]
	protected bool basedOnSpeed;
	
	[SerializeField]
	protected float slideSpeed;
	
	
	public void Awake()
	{
		if(basedOnSpeed)
		{
			float zDistance = (posIn - posOut).magnitude;
			
			transitionDuration = zDistance/slideSpeed;
		}
	}
	
	
	
	/// <summary>
	/// Keeps the current out point and replaces only the in point.
	/// </summary>
	public void SetIn(Vector3 zIn)
	{
		SetSlide(zIn, posOut);
	}
	
	public void SetOut(Vector3 zOut)
	{
		SetSlide(posIn, zOut);
	}
	
	public void SetSlide(Vector3 zIn, Vector3 zOut)
	{
		posIn = zIn;
		posOut = zOut;
		
		if(basedOnSpeed)
		{
			float zDistance = (posIn - posOut).magnitude;
			
			transitionDuration = zDistance/slideSpeed;
		}
	}
}
