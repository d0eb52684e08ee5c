/*
 * Animates the background's UV rect from its current rect to a fixed target rect as a transition
 * progresses.
 */
using UnityEngine;

public class GuiResetBackgroundTransitionActor : TransitionActor
{
	[SerializeField]
	private Rect fromRect;

	[SerializeField]
	private Rect toRect;

	[SerializeField]
	private bool dontInitialise;

	private bool ignoreNextUpdate;

	public override void Initialise(bool zShow)
	{
		// The start rect is recaptured on every Initialise, which overwrites any serialized
		// fromRect value.
		fromRect = SingletonMonoBehaviour<GuiBackgroundView>.Instance.UVRect;
		if (dontInitialise)
		{
			// With dontInitialise set, the first proportion update after Initialise is dropped, so
			// the background keeps its current rect for that update.
			ignoreNextUpdate = true;
		}
		base.Initialise(zShow);
	}

	protected override void HandleTransitionProportionChange(float zProp)
	{
		if (ignoreNextUpdate)
		{
			ignoreNextUpdate = false;
			return;
		}
		// Each component is interpolated separately; for example, x going from 0 to 0.5 at a
		// proportion of 0.4 gives 0.2.
		float x = Mathf.Lerp(fromRect.x, toRect.x, zProp);
		float y = Mathf.Lerp(fromRect.y, toRect.y, zProp);
		float width = Mathf.Lerp(fromRect.width, toRect.width, zProp);
		float height = Mathf.Lerp(fromRect.height, toRect.height, zProp);
		Rect rect = new Rect(x, y, width, height);
		SingletonMonoBehaviour<GuiBackgroundView>.Instance.SetRect(rect);
	}

	protected override bool IsTargetNull()
	{
		return false;
	}
}
