/*
 * Transition step that runs the DebugCompoundTransition found on the serialized transitionObject
 * when it begins.
 */
using UnityEngine;

public class CompoundTransitionSequenceStep : TransitionSequenceStep
{
    [SerializeField]
    private GameObject transitionObject;

    public override void Begin()
    {
        transition = transitionObject.GetComponent<DebugCompoundTransition>();
        base.Begin();
    }
}
