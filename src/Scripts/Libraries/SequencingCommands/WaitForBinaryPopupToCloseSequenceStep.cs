/*
 * Sequence step that stays unfinished while a binary popup overlay state exists and reports
 * finished once none does.
 */
using iwyu;

public class WaitForBinaryPopupToCloseSequenceStep : WaitForConditionSequenceStep
{
    public override bool HasFinished
    {
        get
        {
            // This uses DoesOverlayStateExist rather than IsOverlayOpen, so the step waits until
            // the overlay state is absent.
            bool binPopupExists =
                SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.
                    DoesOverlayStateExist(eGuiOverlayType.BINARY_POPUP);

            return !binPopupExists; 
        }
    }

    public override string GenerateInspectorDisplayMessage()
    {
        return "Wait for binary popup to close."; 
    }
}
