/*
 * Instant sequence step that, when begun, calls DetachSelectedCard on the serialized card entry
 * screen view and finishes at once.
 */
using UnityEngine;

public class CardEntryScreenDetachCardSequenceStep : InstantEventSequenceStep
{
    [SerializeField]
    protected CardEntryScreenView screenView;

    #region Inspector Helper Implementations

    public override string GenerateInspectorDisplayMessage()
    {
        return "Detach Card";
    }

    #endregion

    protected override void Trigger()
    {
        screenView.DetachSelectedCard();
    }
}
