/*
 * Shared tutorial panel that shows template-specific visuals, a title, and an open or closed
 * state. BeforeFirstRefresh hides all content, forgets the current template and tutorial type, and
 * closes the panel. Each RefreshView then rebuilds only what changed: visuals when the template
 * type differs, the title when the tutorial type differs, and the GameObject's active state when
 * the mode differs. Some titles are chosen from the current screen and round held by the global
 * state manager.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialSharedAreaView : MonoBehaviour
{
    /// <summary>
    /// Entries looked up by VisualType. Each supplies the objects to show for a template and, for
    /// some tutorial types, the title string id.
    /// </summary>
    [SerializeField] private List<TutorialSharedDetails> details;

    /// <summary>
    /// Every visual object this view may show. ClearVisuals hides them all before a template's own
    /// set is activated.
    /// </summary>
    [SerializeField] private List<GameObject> allContent;

    [SerializeField] private DynamicLocalisedLabelTabMo titleLabel;

    #region Variables and Properties



    private eTutorialVisualMode currentMode;
    private eTutorialTemplateType currentTemplateType;
    private eTutorialType currentTutorialType;

    #endregion

    #region Methods

    /// <summary>
    /// Reset sets the remembered template and tutorial type to NONE, so the next RefreshView treats
    /// real values as changes and rebuilds the visuals and title.
    /// </summary>
    public void BeforeFirstRefresh()
    {
        Reset();
        ManageMode(eTutorialVisualMode.CLOSED);

    }

    public void RefreshView(eTutorialTemplateType zTemplateType, eTutorialVisualMode zMode,eTutorialType zTutorialType)
    {
        if (currentTemplateType != zTemplateType)
        {
            ClearVisuals();

            // Find returns the first entry whose VisualType matches; details is expected to hold
            // one for every template type passed in.
            TutorialSharedDetails newDetails = details.Find(x => x.VisualType == zTemplateType);

            foreach (GameObject go in newDetails.VisualsToShow)
            {
                go.EnsureActive(true);
            }

            currentTemplateType = zTemplateType;
        }

        // Runs after the template block so SetTitleLabel, which looks up details by
        // currentTemplateType, sees the new template.
        if (currentTutorialType != zTutorialType)
        {
            currentTutorialType = zTutorialType;
            SetTitleLabel();
        }

        ManageMode(zMode);

    }

    private void SetTitleLabel()
    {
        string copy = string.Empty;

        switch (currentTutorialType)
        {
            case eTutorialType.DRAWING:
            case eTutorialType.CHAT_OPEN:
            case eTutorialType.CHAT_BAR:

                // These three tutorial types take their title from the current template's details
                // entry rather than a fixed id.
                TutorialSharedDetails details = this.details.Find(x => x.VisualType == currentTemplateType);

                copy = details.TitleTextId;

                break;

            case eTutorialType.MANUAL_IP:
                copy = "Tutorial_ManualIP_Title";
                break;


            case eTutorialType.FLICK_CONFIRM_ANSWER:
                copy = "Tutorial_Answers_Sendable_Title";
                break;

            case eTutorialType.FLICK_CONFIRM_SEND:
                copy = ManageConfirmSendTitleCopy();
                break;

            case eTutorialType.CREATE_HUB:
                copy = ManageCreateHubTitleCopy();
                break;


            // Any other type, including NONE, leaves the title as string.Empty.
            default:
                break;
        }

        titleLabel.Value.SetText(copy);

    }

    private string ManageCreateHubTitleCopy()
    {
        // The global current screen is cast with as, so a screen of another type gives null here.
        UgcCreateHubScreenState currentState = StateManager.Instance.AppState.GuiState.CurrentScreen as UgcCreateHubScreenState;

        switch (currentState.ChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                return "Tutorial_CreateHubFirstVisit_Drawing_Title";

            case eUgcChallengeType.WRITING:
                return "Tutorial_CreateHubFirstVisit_Writing_Title";

            default:
                return string.Empty;
        }
    }

    private string ManageConfirmSendTitleCopy()
    {
        switch (StateManager.Instance.AppState.GuiState.CurrentScreen.ScreenType)
        {
            case eGuiScreenType.MIMIC_PHOTO:
                return "Tutorial_TakePhoto_Selfie_Sendable_Title";

            case eGuiScreenType.QUICK_DRAW_PHOTO:

                // The quick draw photo screen uses the non-selfie title only in PLAYER_DRAWING
                // rounds; every other round type gets the selfie title.
                if (StateManager.Instance.AppState.PartyGameState.CurrentRoundType == RoundTypeEnumUtil.eRoundType.PLAYER_DRAWING)
                {
                    return "Tutorial_TakePhoto_Sendable_Title";
                }
                else
                {
                    return "Tutorial_TakePhoto_Selfie_Sendable_Title";
                }

            case eGuiScreenType.TEXT_ENTRY:
                return "Tutorial_TextRound_Sendable_Title";

            case eGuiScreenType.CONFIRM_PROFILE:
                return "Tutorial_ProfileCreation_Sendable_Title";

            case eGuiScreenType.DRAWING:
                return "Tutorial_Drawing_Sendable_Title";

            default:
                return string.Empty;
        }
    }


    private void ManageMode(eTutorialVisualMode zMode)
    {
        // Acts only on a change of mode. Modes other than OPEN and CLOSED are still recorded but
        // leave the active state untouched.
        if (currentMode != zMode)
        {
            if (zMode == eTutorialVisualMode.OPEN)
            {
                gameObject.EnsureActive(true);
            }
            else if (zMode == eTutorialVisualMode.CLOSED)
            {
                gameObject.EnsureActive(false);
            }

            currentMode = zMode;
        }
    }

    private void ClearVisuals()
    {
        for (int i = 0; i < allContent.Count; i++)
        {
            allContent[i].EnsureActive(false);
        }
    }

    private void Reset()
    {
        ClearVisuals();

        currentTemplateType = eTutorialTemplateType.NONE;
        currentTutorialType = eTutorialType.NONE;

    }

    #endregion
}
