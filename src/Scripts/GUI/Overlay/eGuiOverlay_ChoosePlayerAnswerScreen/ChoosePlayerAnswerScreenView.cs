/*
 * Drives the choose-player-answer screen by passing the screen lifecycle on to its parts: the
 * confirmation area, transition area, answer card container and joker views. BeforeFirstRefresh
 * builds the cards from the answer resources. RefreshView updates every part on each refresh and
 * uses the screen flow state to decide whether the cards refresh. LastRefresh destroys the cards,
 * and completed answer transitions are forwarded as screen input.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

public class ChoosePlayerAnswerScreenView : GuiTransitioningScreenView<ChoosePlayerAnswerScreenState>
{
    [SerializeField] private ChooseAnswerScreenAnswerButtonViewContainer answerButtonContainer;
    [SerializeField] private ChooseAnswerScreenConfirmationAreaViewTabMo confirmationAreaView;
    [SerializeField] private ChoosePlayerAnswerTransitionScreenView transitionArea;
    [SerializeField] private GameObject jokerAreaView;
    [SerializeField] private ChooseAnswerScreenJokerMessageViewTabMo jokerMessageView;

    protected ChoosePlayerAnswerScreenViewInfo info = new ChoosePlayerAnswerScreenViewInfo();

    public override eGuiScreenType ScreenType { get { return eGuiScreenType.CHOOSE_PLAYER_ANSWER; } }
    public override bool Uses3DCamera { get { return true; } }
    protected override bool IsAllowingInteraction { get { return base.IsAllowingInteraction; } }

    public override void PrepareForDeviceType(eDeviceType zDeviceType)
    {
        base.PrepareForDeviceType(zDeviceType);

        this.transitionArea.AnswerTransitionCompleteEvent.RegisterListener(this.inputEvent.Trigger);
    }

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();

        // Outside a party game the joker area keeps whatever active state it already has.
        if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame())
        {
            bool jokersEnabled = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.JokersEnabled;
            this.jokerAreaView.SetActive(jokersEnabled);
        }

        this.confirmationAreaView.Value.BeforeFirstRefresh();
        this.transitionArea.BeforeFirstRefresh();

        // An empty resource list leaves the container with no cards, since it destroys old cards
        // before building new ones.
        var zQuestionResourcesToDisplay = this.ObtainQuestionResources();
        this.answerButtonContainer.BeforeFirstRefresh(zQuestionResourcesToDisplay);

        this.jokerMessageView.Value.BeforeFirstRefresh();
    }

    public override void RefreshView(ChoosePlayerAnswerScreenState zScreenState)
    {
        this.confirmationAreaView.Value.RefreshView(zScreenState);
        this.transitionArea.RefreshView(zScreenState, !zScreenState.IsMidTransition);
        this.ManageState(zScreenState);
        // Runs on every refresh regardless of flow state, which keeps the container's idle timer
        // advancing.
        this.answerButtonContainer.RefreshFlickHint(zScreenState);

        this.RefreshJokerMessage(zScreenState);

        base.RefreshView(zScreenState);
    }

    public override void LastRefresh()
    {
        base.LastRefresh();
        this.answerButtonContainer.LastRefresh();
    }

    /// <summary>
    /// Records the current state in info, then refreshes the cards only in the IN and
    /// ANSWERS_LEAVING states; ENABLING_JOKER and any other state leave the cards as they are.
    /// </summary>
    public void ManageState(ChoosePlayerAnswerScreenState zScreenState)
    {
        ChoosePlayerAnswerScreenState.eScreenFlowState CurrentState = zScreenState.State;
        this.info.Set(CurrentState);

        switch (CurrentState)
        {
            case ChoosePlayerAnswerScreenState.eScreenFlowState.IN:
            case ChoosePlayerAnswerScreenState.eScreenFlowState.ANSWERS_LEAVING:
                this.answerButtonContainer.RefreshView(zScreenState);
                break;

            case ChoosePlayerAnswerScreenState.eScreenFlowState.ENABLING_JOKER:
                break;
        }
    }

    private void RefreshJokerMessage(ChoosePlayerAnswerScreenState zState)
    {
        ChoosePlayerAnswerScreenState.eScreenFlowState CurrentState = zState.State;
        // The joker message shows only in ENABLING_JOKER and only once no transition is in
        // progress.
        var show = CurrentState == ChoosePlayerAnswerScreenState.eScreenFlowState.ENABLING_JOKER && !zState.IsMidTransition;
        this.jokerMessageView.Value.RefreshView(show);
    }

    /// <summary>
    /// Image answers take precedence: text entries are used only when there are no images, and with
    /// neither an error is logged and an empty list is returned.
    /// </summary>
    private List<QuestionResourcesState.QuestionResource> ObtainQuestionResources()
    {
        var questionResources = new List<QuestionResourcesState.QuestionResource>();
        ReadOnlyCollection<QuestionResourcesState.QuestionResourceImage> imageResources = SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.AnswerImages;
        if (imageResources.Count > 0)
        {
            foreach (QuestionResourcesState.QuestionResourceImage imageResource in imageResources)
            {
                questionResources.Add(imageResource);
            }
        }
        else
        {
            ReadOnlyCollection<QuestionResourcesState.QuestionResourceTextEntry> textResources = SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.AnswerTextEntries;
            if (textResources.Count > 0)
            {
                foreach (QuestionResourcesState.QuestionResourceTextEntry textResource in textResources)
                {
                    questionResources.Add(textResource);
                }
            }
            else
            {
                Debug.LogError("No answer resources found.");
            }
        }
        return questionResources;
    }
}
