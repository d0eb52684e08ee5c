/*
 * Shows the drawing screen's instruction text in one of two labels: a string id goes to the
 * localised label, other text goes straight into the plain label, and the unused label is hidden.
 */
using UnityEngine;

/// <summary>
/// Drawing ticket view for X and party games.
/// </summary>
public class DrawingSimpleTicketView : DrawingTicketView
{
    [SerializeField]
    private UILabelTabMo instructionLabel;
    [SerializeField]
    private DynamicLocalisedLabelTabMo localisedInstructionLabel;

    public override void RefreshView()
    {
        DrawingScreenState drawingScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as DrawingScreenState;
        // When the current screen is not a DrawingScreenState nothing changes and both labels keep
        // their previous state.
        if (drawingScreenState != null)
        {
            string label = drawingScreenState.InstructionLabelText;

            if(drawingScreenState.InstructionTextIsStringId)
            {
                this.localisedInstructionLabel.Value.SetText(label);
                this.localisedInstructionLabel.Value.gameObject.EnsureActive(true);
                this.instructionLabel.Value.gameObject.EnsureActive(false);
            }
            else
            {
                this.instructionLabel.Value.text = label;
                this.instructionLabel.Value.gameObject.EnsureActive(true);
                this.localisedInstructionLabel.Value.gameObject.EnsureActive(false);
            }
        }
    }
}
