/*
 * Transition actor that only recaches the panning affector's positions when initialised; changes
 * in transition progress do nothing.
 */
using UnityEngine;

public class GuiPanningBackgroundAffectorCacheTransitionActor : TransitionActor
{
	[SerializeField]
	private GuiPanningBackgroundAffectorView target;

	public override void Initialise(bool zShouldBeActive)
	{
		target.Cache();
	}

	protected override void HandleTransitionProportionChange(float zProportion)
	{
	}

	protected override bool IsTargetNull()
	{
		return target == null;
	}
}
