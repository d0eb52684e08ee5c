/*
 * Test screen where several FlickTestAnswer cards can be flicked and rotation response modes
 * compared. Each refresh records the index of any card being dragged, marks only that card
 * selected, and shows the mode of the first FlickableObjectRotationResponseView found. The
 * change-mode button moves the first view to its next mode and copies that mode to the others so
 * all stay in step. The reset button clears the selection and returns every card.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlickTestScreenView : GuiTransitioningScreenView<FlickTestScreenState>
{
    [SerializeField]
    private GuiSimpleButtonView resetFlickButton;

    [SerializeField]
    private GuiSimpleButtonView changeModeButton;

    [SerializeField]
    private UILabel currentModeLabel;

    /// <summary>
    /// Filled in Awake from active child answers.
    /// </summary>
    private List<FlickTestAnswer> answers = new List<FlickTestAnswer>();
    public override eGuiScreenType ScreenType => eGuiScreenType.FLICK_TEST;
    public override bool Uses3DCamera => true;

    /// <summary>
    /// Null until a card is dragged; it stays set after the drag ends, so the last dragged card
    /// stays selected until reset.
    /// </summary>
    private int? selectedFlickViewIndex;

    protected override void Awake()
    {
        base.Awake();
        answers.AddRange(GetComponentsInChildren<FlickTestAnswer>());
        resetFlickButton.ButtonClickedEvent.RegisterListener(HandleResetButtonClicked);
        changeModeButton.ButtonClickedEvent.RegisterListener(HandleChangeModeButtonClicked);
    }

    public override void RefreshView(FlickTestScreenState zScreenState)
    {
        for (int i = 0; i < answers.Count; ++i)
        {
            FlickTestAnswer answer = answers[i];
            // If several cards are dragged at once, the highest index wins because later matches
            // overwrite.
            if (answer.IsBeingDragged)
            {
                selectedFlickViewIndex = i;
            }
        }

        for (int i = 0; i < answers.Count; ++i)
        {
            bool isSelected = selectedFlickViewIndex.HasValue && selectedFlickViewIndex.Value == i;
            answers[i].RefreshView(isSelected);
        }

        // Shows NONE when no mode view exists.
        currentModeLabel.text = "CURRENT MODE = " + FindCurrentModeForDisplay();

        base.RefreshView(zScreenState);
    }

    private void HandleResetButtonClicked()
    {
        foreach (FlickTestAnswer answer in answers)
        {
            selectedFlickViewIndex = null;
            answer.Reset();
        }
    }
    private void HandleChangeModeButtonClicked()
    {
        FlickableObjectRotationResponseView.eMode? modeToMatch = null;
        FlickableObjectRotationResponseView[] modeViews = GetComponentsInChildren<FlickableObjectRotationResponseView>(true);
        foreach (FlickableObjectRotationResponseView modeView in modeViews)
        {
            if (modeView == null)
            {
                continue;
            }

            // Example: with three views, the first moves from its mode to the next one and the
            // other two are set to that same mode.
            if (!modeToMatch.HasValue)
            {
                modeView.ChangeToNextMode();
                modeToMatch = modeView.CurrentMode;
            }
            else
            {
                modeView.ChangeToMode(modeToMatch.Value);
            }
        }
    }

    private FlickableObjectRotationResponseView.eMode FindCurrentModeForDisplay()
    {
        FlickableObjectRotationResponseView[] modeViews = GetComponentsInChildren<FlickableObjectRotationResponseView>(true);
        foreach (FlickableObjectRotationResponseView modeView in modeViews)
        {
            if (modeView == null)
            {
                continue;
            }

            return modeView.CurrentMode;
        }

        return FlickableObjectRotationResponseView.eMode.NONE;
    }
}
