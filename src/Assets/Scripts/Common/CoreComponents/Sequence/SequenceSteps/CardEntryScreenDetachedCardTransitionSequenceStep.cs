/*
 * Transition step that runs the DebugCompoundTransition found on the screen view's current
 * DetachedCard.
 */
using UnityEngine;

public class CardEntryScreenDetachedCardTransitionSequenceStep : TransitionSequenceStep
{
    [SerializeField]
    private CardEntryScreenView screenView;

    public override void Begin()
    {
        transition = screenView.DetachedCard.GetComponent<DebugCompoundTransition>();
        base.Begin();
    }
}
