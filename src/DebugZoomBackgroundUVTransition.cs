/*
 * Animates the background view's UV rectangle from inRect toward outRect along a curve. Initialise
 * replaces the base setup: it sets the transitioning state and recentres the rect for the
 * requested end on the background's current UV centre.
 */
using UnityEngine;


public class DebugZoomBackgroundUVTransition : DebugTransition
{
	[SerializeField]
	private AnimationCurve curve;
	
	[SerializeField]
	private Rect inRect = new Rect();
	
	[SerializeField]
	private Rect outRect = new Rect();
	
	
	
	/// <summary>
	/// Unlike the base class, this neither draws nor settles and does not reset the proportion. The
	/// next UpdateTransition continues from the current proportion.
	/// </summary>
	public override void Initialise(bool zShouldBeActive)
	{
		if(zShouldBeActive)
		{
			state = eState.TRANSITIONING_IN;
		}
		else
		{
			state = eState.TRANSITIONING_OUT;
		}
		
		Rect zDefaultRect = SingletonMonoBehaviour<GuiBackgroundView>.Instance.UVRect;
		
		if(zShouldBeActive)
		{
			// Only the inspector width and height survive; the position follows the background's
			// centre.
			AdjustRectCenter(ref inRect, zDefaultRect.center);
		}
		else
		{
			AdjustRectCenter(ref outRect, zDefaultRect.center);
		}
	}
	
	private void AdjustRectCenter(ref Rect rect, Vector2 center)
	{
		rect.center = center;
	}
	
	protected override void ReflectTransitionProp()
	{
		// Interpolation ignores direction: proportion 0 gives inRect and 1 gives outRect. An in
		// width of 1 and an out width of 0.5 at factor 0.5 give 0.75.
		float zTimeFactor = curve.Evaluate(TransitionProportion);
		
		float zXMin = Mathf.Lerp(inRect.xMin, outRect.xMin, zTimeFactor);
		float zYMin = Mathf.Lerp(inRect.yMin, outRect.yMin, zTimeFactor);
		float zXLength = Mathf.Lerp(inRect.width, outRect.width, zTimeFactor);
		float zYLength = Mathf.Lerp(inRect.height, outRect.height, zTimeFactor);
		
		Rect newRect = new Rect(zXMin, zYMin, zXLength, zYLength);
		
		SingletonMonoBehaviour<GuiBackgroundView>.Instance.SetRect(newRect);
	}
}
