/*
 * Zooms the background view's UV rect between inRect and outRect. Initialise re-centres the start
 * rect (when showing) or the end rect (when hiding) on the current rect's centre while keeping its
 * serialized size. Each update interpolates position and size through the curve.
 */
using UnityEngine;
using Sony.Zendavik.TransitionEngine;
using JetBrains.Annotations;

public class ZoomBackgroundUVTransitionActor : TransitionActor
{
	[SerializeField]
	private AnimationCurve curve;

	[SerializeField]
	private Rect inRect;

	[SerializeField]
	private Rect outRect;

	public override void Initialise(bool zShouldBeActive)
	{
		Rect currentRect = SingletonMonoBehaviour<GuiBackgroundView>.Instance.UVRect;
		base.Initialise(zShouldBeActive);

		if (zShouldBeActive)
		{
			AdjustRectCenter(ref inRect, currentRect.center);
		}
		else
		{
			AdjustRectCenter(ref outRect, currentRect.center);
		}
	}
	private void AdjustRectCenter(ref Rect rect, Vector2 center)
	{
		// Setting center keeps the width and height. For example, a 0.5 by 0.5 rect centred on
		// (0.5,0.5) gets an xMin of 0.25 and a yMin of 0.25.
		rect.center = center;
	}
	protected override void HandleTransitionProportionChange(float zProportion)
	{

		float curveProp = curve.Evaluate(zProportion);
		float newXMin = Mathf.Lerp(inRect.xMin, outRect.xMin, curveProp);
		float newYMin = Mathf.Lerp(inRect.yMin, outRect.yMin, curveProp);
		float newWidth = Mathf.Lerp(inRect.width, outRect.width, curveProp);
		float newHeight = Mathf.Lerp(inRect.height, outRect.height, curveProp);
		Rect newRect = new Rect(newXMin, newYMin, newWidth, newHeight);
		SingletonMonoBehaviour<GuiBackgroundView>.Instance.SetRect(newRect);
	}

	protected override bool IsTargetNull()
	{
		return false;
	}
}
