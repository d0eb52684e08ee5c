/*
 * Instant sequence step that activates or deactivates the screen view's DetachedCard, depending on
 * the activate flag, and finishes at once.
 */
using UnityEngine;

public class CardEntryScreenDetachedCardShadowActivationSequenceStep : InstantEventSequenceStep
{
    [SerializeField]
    private CardEntryScreenView screenView;

    [SerializeField]
    private bool activate;

    /// <summary>
    /// DetachedCard is read when the step fires, so the card detached at that moment is used.
    /// </summary>
    protected override void Trigger()
    {
        if (activate)
        {
            screenView.DetachedCard.Activate();
        }
        else
        {
            screenView.DetachedCard.Deactivate();
        }
    }

    public override string GenerateInspectorDisplayMessage()
    {
        return "Activate screen shadow -> " + activate;
    }
}
