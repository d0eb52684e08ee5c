using UnityEngine;

// Used to set a dynamic localised label's stringId during a UIAnimation transition.
public class NGUILabelChangeLocalisedTextTransitionActor : TransitionActor
{
	[SerializeField]
	protected string stringId;

	[SerializeField]
	// The label whose stringId is set
	private DynamicLocalisedLabel label;
	
	protected override void HandleTransitionProportionChange(float zProp)
	{
		// zProp is ignored. SetText refreshes only when the id or locale differs.
		label.SetText(stringId);
	}

	protected override bool IsTargetNull()
	{
		return (label == null);
	}
}
