/*
 * Interrupt sequence step that is finished once no INTRO_SLIDES overlay state exists in the GUI
 * overlay container. The check is read again from StateManager every time HasFinished is queried.
 */
using UnityEngine;

public class WaitForIntroSlidesToBeGoneSequenceStep : WaitForConditionSequenceStep
{
    public override bool HasFinished
    {
        get
        {
            bool hasIntroFeedPanel = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.DoesOverlayStateExist(eGuiOverlayType.INTRO_SLIDES);

            return !hasIntroFeedPanel;
        }
    }

    public override string GenerateInspectorDisplayMessage()
    {
        // This is the label shown for the step in the inspector.
        return "Wait for intro slides to be gone";
    }
}
