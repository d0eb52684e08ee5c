/*
 * A transition actor that ignores proportion changes and only reports whether its Transform is
 * assigned.
 */
using UnityEngine;

public class DebugTransitionActor : TransitionActor
{
    [SerializeField]
    private Transform targetrans;

    protected override void HandleTransitionProportionChange(float zProp)
    {
    }

    protected override bool IsTargetNull()
    {
        return targetrans == null;
    }
}
