/*
 * Instant step that passes the serialized number to the screen view's ChangeNumber when it fires.
 */
using UnityEngine;

public class PassPlayFinishedDrawingScreenChangeLabelSequenceStep : InstantEventSequenceStep
{
    [SerializeField]
    private PassPlayFinishedDrawingScreenView screenView;

    [SerializeField]
    private int number;

    protected override void Trigger()
    {
        screenView.ChangeNumber(number);
    }

    public override string GenerateInspectorDisplayMessage()
    {
        return "Changed Number -> " + number;
    }
}
