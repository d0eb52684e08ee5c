/*
 * Tutorial area for the create hub that picks its two instruction texts by the current UGC
 * challenge type. The texts are set before the base first refresh and before each open.
 */
using UnityEngine;

public class CreateHubUniqueTutorialAreaView : UniqueTutorialAreaView
{
    #region Serialized Properties
    [SerializeField]
    private DynamicLocalisedLabelTabMo firstInstruction;
    [SerializeField]
    private DynamicLocalisedLabelTabMo secondInstruction;
    #endregion

    public override void BeforeFirstRefresh()
    {
        SetText();
        base.BeforeFirstRefresh();
    }

    protected override void ManageOpenMode()
    {
        SetText();
        base.ManageOpenMode();
    }

    /// <summary>
    /// Runs before the base calls so the text ids are in place when the base resets or opens the
    /// area.
    /// </summary>
    private void SetText()
    {
        string firstLabel = string.Empty;
        string secondLabel = string.Empty;
        UgcCreateHubScreenState UgcState = StateManager.Instance.AppState.GuiState.CurrentScreen as UgcCreateHubScreenState;
        // If the current screen is not a UgcCreateHubScreenState, both labels keep whatever text
        // they already had.
        if (UgcState == null)
        {
            return;
        }
        // A challenge type other than DRAWING or WRITING passes string.Empty to both labels.
        switch (UgcState.ChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                firstLabel = "Tutorial_CreateHubFirstVisit_Drawing_Instructions_First";
                secondLabel = "Tutorial_CreateHubFirstVisit_Drawing_Instructions_Second";
                break;
            case eUgcChallengeType.WRITING:
                firstLabel = "Tutorial_CreateHubFirstVisit_Writing_Instructions_First";
                secondLabel = "Tutorial_CreateHubFirstVisit_Writing_Instructions_Second";
                break;
        }
        firstInstruction.Value.SetText(firstLabel);
        secondInstruction.Value.SetText(secondLabel);
    }
}
