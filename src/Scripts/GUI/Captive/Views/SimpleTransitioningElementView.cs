using System;
using UnityEngine;

/// <summary>
/// A transitioning element view that does not need any setup other than checked/unchecked state on transition. Useful for buttons that switch highlighted states.
/// </summary>
public class SimpleTransitioningElementView : GuiInteractiveElementViewContainer
{
	[SerializeField]
	private TransitionController controller;

	public void BeforeFirstRefresh(bool zShouldStartOpen)
	{
		controller.Timeline.Initialise(zShouldStartOpen, true);
	}

	public void RefreshView(bool zShouldBeOpen)
	{
		// Advanced by Time.deltaTime on each call, so it must be refreshed every frame to animate
		// at normal speed.
		controller.Timeline.UpdateTransition(zShouldBeOpen, Time.deltaTime);
	}

	protected override bool IsAllowingInteraction
	{
		get
		{
			// Interaction is blocked until the timeline has finished, so the element cannot be
			// used mid-transition.
			return  controller.Timeline.HasFinished && base.IsAllowingInteraction;
		}
	}
}

/// <summary>
/// Concrete subclass so the generic tablet/mobile reference serialises.
/// </summary>
[Serializable]
public class SimpleTransitioningElementViewTabMo : GuiViewTabletMobileReference<SimpleTransitioningElementView>
{
}
