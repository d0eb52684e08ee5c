using UnityEngine;

// Used to set a label's text property during a UIAnimation transition.
public class NGUILabelChangeTextTransitionActor : TransitionActor
{
    [SerializeField]
    protected string text;

    [SerializeField]
    // The label whose text is set
    private UILabel label;


    protected override void HandleTransitionProportionChange(float zProp)
    {
        // The text is set on every proportion change, whatever zProp is.
        label.text = text;
    }

    protected override bool IsTargetNull()
    {
        return (label == null);
    }
}
