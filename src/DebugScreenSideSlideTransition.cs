/*
 * Slides a transform between posIn and posOut, both measured as offsets from an anchor on one edge
 * of a fixed 1536 by 2048 area centred on the origin. ReflectTransitionProp builds the anchor from
 * side and anchorProp, adds the offsets and lerps along the base curve. GetAnchor repeats the same
 * anchor rule, so RecordPosition can turn the current local position back into an anchor-relative
 * offset.
 */
using UnityEngine;


public class DebugScreenSideSlideTransition : DebugSlideTransition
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
	
	/// <summary>
	/// Fraction of the edge length, measured from the edge's centre. On BOTTOM, 0.25 puts the
	/// anchor at x 384, y −1024.
	/// </summary>
	[SerializeField]
	private float anchorProp;
	
	public bool log;
	
	
	/// <summary>
	/// Returns the offset that, stored as posIn or posOut, reproduces the current position. Local
	/// position (400, −900, 0) with the BOTTOM 0.25 anchor gives (16, 124, 0).
	/// </summary>
	public Vector3 RecordPosition()
	{
		return transform.localPosition - GetAnchor();
	}
	
	public override void Initialise(bool zShouldBeActive)
	{
		base.Initialise(zShouldBeActive);
		
		if(log)
		{
		}
	}
	
	public override void UpdateTransition(bool zShouldBeActive)
	{
		base.UpdateTransition(zShouldBeActive);
		
		if(log)
		{
		}
	}
	
	
	
	protected override void ReflectTransitionProp()
	{
		Vector3 zStart;
		Vector3 zEnd;
		
		Vector3 zAnchor = Vector3.zero;
		
		float zScreenHeight = 2048f;
		float zScreenWidth = 1536f;
		
		// TOP and BOTTOM sit at ±1024 in y, with x taken from anchorProp. RIGHT and LEFT sit at
		// ±768 in x, with y taken from anchorProp. The anchor is rebuilt on every call, so
		// changing Side moves the path at once.
		switch(side)
		{
			case eScreenSide.BOTTOM:
				zAnchor.x = zScreenWidth * anchorProp;
				zAnchor.y = -zScreenHeight/2f;
				break;
			case eScreenSide.TOP:
				zAnchor.x = zScreenWidth * anchorProp;
				zAnchor.y = zScreenHeight/2f;
				break;
			case eScreenSide.RIGHT:
				zAnchor.y = zScreenHeight * anchorProp;
				zAnchor.x = zScreenWidth/2f;
				break;
			case eScreenSide.LEFT:
				zAnchor.y = zScreenHeight * anchorProp;
				zAnchor.x = -zScreenWidth/2f;
				break;
		}
		
		// Direction is chosen by swapping start and end, and the proportion is used unchanged.
		switch(state)
		{
			case eState.IN:
			default:
				zStart = zAnchor + posOut;
				zEnd = zAnchor + posIn;
				break;
			case eState.OUT:
			case eState.TRANSITIONING_OUT:
				zStart = zAnchor + posIn;
				zEnd = zAnchor + posOut;
				break;
		}
		
		float zEvaluateAt = Curve.Evaluate(TransitionProportion);
		
		Vector3 zVec = Vector3.Lerp(zStart, zEnd, zEvaluateAt);
		transform.localPosition = zVec;
	}
	
	
	private Vector3 GetAnchor()
	{
		Vector3 zAnchor = Vector3.zero;
		
		float zScreenHeight = 2048f;
		float zScreenWidth = 1536f;
		
		switch(side)
		{
			case eScreenSide.BOTTOM:
				zAnchor.x = zScreenWidth * anchorProp;
				zAnchor.y = -zScreenHeight/2f;
				break;
			case eScreenSide.TOP:
				zAnchor.x = zScreenWidth * anchorProp;
				zAnchor.y = zScreenHeight/2f;
				break;
			case eScreenSide.RIGHT:
				zAnchor.y = zScreenHeight * anchorProp;
				zAnchor.x = zScreenWidth/2f;
				break;
			case eScreenSide.LEFT:
				zAnchor.y = zScreenHeight * anchorProp;
				zAnchor.x = -zScreenWidth/2f;
				break;
		}
		
		return zAnchor;
	}
	
	
	public eScreenSide Side
	{
		set
		{
			side = value;
		}
		get
		{
			return side;
		}
	}
}
