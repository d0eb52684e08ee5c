/*
 * Builds, lays out and refreshes the flickable answer cards of the choose-answer screen, and
 * republishes their touch and flick events. BeforeFirstRefresh clones one card per resource from a
 * template picked by resource type and round type. It sorts the cards by answer number, stores
 * each sorted index, and places each card on the layout whose marker count equals the card count.
 * RefreshView moves each card between its default and selected marker and sets its depth, while
 * RefreshFlickHint tracks idle time to show or hide the flick hint. LastRefresh, or the next
 * BeforeFirstRefresh, unsubscribes and destroys every card.
 */
using UnityEngine;
using WelvobexPartyGame;
using System.Collections.Generic;

public class ChooseAnswerScreenAnswerButtonViewContainer : MonoBehaviour
{
    /// <summary>
    /// Depth step between cards: an unselected card at index i gets depth 10 * i, and the selected
    /// card gets 10 * (count + BUTTON_DEPTH_COUNT_OFFSET). With 4 cards the unselected depths run
    /// from 0 to 30 and the selected one is 70.
    /// </summary>
    public const int BUTTON_DEPTH_DIFF = 10;
    
    /// <summary> This adds a small amount of sorting oder to allow the selected panel to go above the buttons,
    /// which are themselves getting a bit lower layer than they were. </summary>
    public const int BUTTON_DEPTH_COUNT_OFFSET = 3;
    
    /// <summary>
    /// Templates are hidden in Awake and only cloned. IMAGE resources use imageAnswerButtonTemplate
    /// in the UGC and portrait round types and pictureImageAnswerButtonTemplate otherwise, and
    /// TEXT_ENTRY resources use textEntryAnswerButtonTemplate.
    /// </summary>
    [SerializeField] private FlickableAnswerView imageAnswerButtonTemplate;
    [SerializeField] private FlickablePictureAnswerView pictureImageAnswerButtonTemplate;
    [SerializeField] private FlickableAnswerView textEntryAnswerButtonTemplate;
    /// <summary>
    /// Seconds without an answer button press after which RefreshFlickHint may show the flick hint.
    /// </summary>
    [SerializeField] private float answerSelectHintCooldown;

    /// <summary>
    /// Button presses reach listeners only when ShouldRespondToAnswerButtonClick allows it; this
    /// event also carries the FlickStarted and FlickStopped hint events raised by RefreshFlickHint.
    /// </summary>
    private WrappedEvent<GuiUserInputEventArgs>
        inputEvent = new WrappedEvent<GuiUserInputEventArgs>();
    /// <summary>
    /// These events republish the matching events of every card, so listeners subscribe once here
    /// instead of once per card.
    /// </summary>
    private WrappedEvent flickConfirmFinishedEvent = new WrappedEvent();
    private WrappedEvent flickWillSucceedEvent = new WrappedEvent();
    private WrappedEvent firstTouchEvent = new WrappedEvent();
    private WrappedEvent lastTouchEvent = new WrappedEvent();
    private WrappedEvent cardMoveEvent = new WrappedEvent();
    /// <summary>
    /// Searched by marker count in RetrieveRelevantLayout; each layout object is deactivated in
    /// Awake and only its markers are read.
    /// </summary>
    [SerializeField] private List<AnswerScreenButtonLayout> layouts = new List<AnswerScreenButtonLayout>();
    /// <summary>
    /// Live cards, kept in ascending AnswerNumber order after BeforeFirstRefresh so that list
    /// position, ButtonIndex and marker index agree.
    /// </summary>
    private List<FlickableAnswerView> flickableAnswerViews = new List<FlickableAnswerView>();
    /// <summary>
    /// Reset to 0 on each answer button press and increased by Time.deltaTime on each
    /// RefreshFlickHint call.
    /// </summary>
    private float timeSinceAnswer = 0;

    public IListenableEvent<GuiUserInputEventArgs> InputEvent { get { return this.inputEvent; } }
    public IListenableEvent FlickConfirmFinishedEvent { get { return this.flickConfirmFinishedEvent; } }
    public IListenableEvent FlickWillSucceedEvent { get { return this.flickWillSucceedEvent; } }
    public IListenableEvent FirstTouchEvent { get { return this.firstTouchEvent; } }
    public IListenableEvent LastTouchEvent { get { return this.lastTouchEvent; } }
    public IListenableEvent CardMoveEvent { get { return this.cardMoveEvent; } }

    /// <summary>
    /// Hides the layouts and templates so only the clones made in CreateAnswerButton appear on
    /// screen.
    /// </summary>
    protected void Awake()
    {
        foreach (AnswerScreenButtonLayout layout in this.layouts)
        {
            layout.gameObject.EnsureActive(false);
        }
        this.imageAnswerButtonTemplate.gameObject.EnsureActive(false);
        this.pictureImageAnswerButtonTemplate.gameObject.EnsureActive(false);
        this.textEntryAnswerButtonTemplate.gameObject.EnsureActive(false);
    }

    /// <summary>
    /// Destroys any cards left from an earlier call first, so calling it again rebuilds rather than
    /// duplicates the cards.
    /// </summary>
    public void BeforeFirstRefresh(List<QuestionResourcesState.QuestionResource> zQuestionResourcesToDisplay)
    {
        this.EnsureAllButtonsDestroyed();
        var numAnswers = zQuestionResourcesToDisplay.Count;
        for (var i = 0; i < numAnswers; ++i)
        {
            this.CreateAnswerButton(zQuestionResourcesToDisplay[i], numAnswers);
        }

        // Sorting makes marker assignment independent of resource order: for resources with ids 7,
        // 3 and 5 the cards get ButtonIndex 0 for id 3, 1 for id 5 and 2 for id 7.
        this.flickableAnswerViews.Sort(StaticSort);
        
        // Set button index by order
        for (var i = 0; i < this.flickableAnswerViews.Count; i++)
        {
            this.flickableAnswerViews[i].ButtonIndex = i;
        }


        // Placement is forced here, ignoring the leaving-transition state, because no transition
        // has run yet.
        var totalButtons = this.flickableAnswerViews.Count;
        foreach (FlickableAnswerView button in this.flickableAnswerViews)
        {
            this.PositionNotSelectedAnswerButton(button, totalButtons, true);

            // Each slide transition is re-based on the card's new position. PosIn is the recorded
            // current position and the existing PosOut.y acts as a vertical offset, so PosIn (120,
            // -40) with PosOut.y 600 gives PosOut (120, 560, 0).
            var transitions = new List<DebugScreenSideSlideTransition>(button.GetComponents<DebugScreenSideSlideTransition>());
            foreach(DebugScreenSideSlideTransition t in transitions)
            {
                t.PosIn = t.RecordPosition();
                t.PosOut = new Vector3(t.PosIn.x, t.PosIn.y + t.PosOut.y);
                t.Initialise(true);
            }

            button.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The state argument is not read; every card refreshes from its own selection state.
    /// </summary>
    public void RefreshView(ChoosePlayerAnswerScreenState zScreenState)
    {
        foreach (FlickableAnswerView view in this.flickableAnswerViews)
        {
            this.RefreshAnswerButtonView(view);
        }
    }

    /// <summary>
    /// Removes every card and its event subscriptions when the screen finishes.
    /// </summary>
    public void LastRefresh()
    {
        this.EnsureAllButtonsDestroyed();
    }

    /// <summary>
    /// Orders cards by ascending AnswerNumber; List.Sort uses only the sign of the difference.
    /// </summary>
    private static int StaticSort(FlickableAnswerView a, FlickableAnswerView b)
    {
        return a.AnswerNumber - b.AnswerNumber;
    }

    /// <summary>
    /// Picks the template, clones it under this object, tags it with the resource id and total
    /// count, and subscribes to its events. The type-specific content is filled in last.
    /// </summary>
    private void CreateAnswerButton(QuestionResourcesState.QuestionResource zResource, int zTotalNumAnswers)
    {
        FlickableAnswerView template = null;
        switch (zResource.type)
        {
            case QuestionResourcesState.eQuestionResourceType.IMAGE:
                switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType)
                {
                    case RoundTypeEnumUtil.eRoundType.PICTURE_UGC:
                    case RoundTypeEnumUtil.eRoundType.TEXT_UGC:
                    case RoundTypeEnumUtil.eRoundType.EITHER_UGC:
                    case RoundTypeEnumUtil.eRoundType.PLAYER_PORTRAIT:
                        template = this.imageAnswerButtonTemplate;
                        break;
                    default:
                        template = this.pictureImageAnswerButtonTemplate;
                        break;
                }
                break;
            case QuestionResourcesState.eQuestionResourceType.TEXT_ENTRY:
                template = this.textEntryAnswerButtonTemplate;
                break;
        }

        var answerView = template.gameObject.InstantiateClone<FlickableAnswerView>(this.gameObject);
        answerView.gameObject.SetActive(true);
        answerView.SetAnswerNumber(zResource.id);
        answerView.SetNumAnswers(zTotalNumAnswers);

        this.flickableAnswerViews.Add(answerView);

        // Button presses go through HandleAnswerButtonPressedEvent so they can be filtered and can
        // reset the idle timer; the other events are wired straight to the wrapped events'
        // Trigger.
        answerView.ButtonPressedEvent.RegisterListener(this.HandleAnswerButtonPressedEvent);
        answerView.FlickConfirmView.FlickConfirmFinishedEvent.RegisterListener(this.HandleFlickConfirmEvent);
        answerView.FlickConfirmView.FlickWillSucceedEvent.RegisterListener(this.flickWillSucceedEvent.Trigger);

        // The touch and card-move events exist only on
        // GuiFlickConfirmChoosePlayerAnswerScreenView, so the flick view is cast to that type
        // here.
        var flickConfirmView = answerView.FlickConfirmView as GuiFlickConfirmChoosePlayerAnswerScreenView;
        flickConfirmView.FirstTouchEvent.RegisterListener(this.firstTouchEvent.Trigger);
        flickConfirmView.LastTouchEvent.RegisterListener(this.lastTouchEvent.Trigger);
        flickConfirmView.CardMoveEvent.RegisterListener(this.cardMoveEvent.Trigger);

        // Content setup relies on the template chosen above matching the type cast here: image
        // cards must be FlickablePictureAnswerView and text cards FlickableTextAnswerView.
        switch (zResource.type)
        {
            case QuestionResourcesState.eQuestionResourceType.IMAGE:
                QuestionResourcesState.QuestionResourceImage resourceImage = zResource as QuestionResourcesState.QuestionResourceImage;
                FlickablePictureAnswerView picture = answerView as FlickablePictureAnswerView;
                picture.SetPictureImageWithId(resourceImage.imageId);

                // Player-name labels are filled only in the UGC and portrait rounds, matching the
                // template choice above; other rounds get an empty name.
                FlickablePlayerPictureAnswerView playerPicture = picture as FlickablePlayerPictureAnswerView;
                if(playerPicture != null)
                {
                    switch(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType)
                    {
                        case RoundTypeEnumUtil.eRoundType.PICTURE_UGC:
                        case RoundTypeEnumUtil.eRoundType.TEXT_UGC:
                        case RoundTypeEnumUtil.eRoundType.EITHER_UGC:
                        case RoundTypeEnumUtil.eRoundType.PLAYER_PORTRAIT:
                            playerPicture.SetName(resourceImage.name);
                            break;
                        default:
                            playerPicture.SetName(string.Empty);
                            break;
                    }
                }

                // Framed picture cards use the resource id to pick their frame.
                FlickableFramedPictureAnswerView framedView = picture as FlickableFramedPictureAnswerView;
                if (framedView != null)
                {
                    framedView.SetPictureFrame(zResource.id);
                }
                break;
            case QuestionResourcesState.eQuestionResourceType.TEXT_ENTRY:
                QuestionResourcesState.QuestionResourceTextEntry resourceText = zResource as QuestionResourcesState.QuestionResourceTextEntry;
                FlickableTextAnswerView textAnswer = answerView as FlickableTextAnswerView;
                textAnswer.SetText(resourceText.textEntry);
                break;
            default:
                zResource.type.LogUnhandledError();
                break;
        }
    }

    /// <summary>
    /// Places an unselected card on its default marker and scales it to that marker's size.
    /// </summary>
    private void PositionNotSelectedAnswerButton(FlickableAnswerView zButton, int zNumAnswers, bool zForceReposition = false)
    {
        AnswerScreenButtonLayout layout = this.RetrieveRelevantLayout(zNumAnswers);

        UIWidget defaultMarker = layout.answerDefaultMarkers[zButton.ButtonIndex];
        // Marker size in parent space is widget size times local scale; a 200 by 300 marker at
        // scale 1 gives width 200 and height 300.
        float width = defaultMarker.transform.localScale.x * defaultMarker.width;
        float height = defaultMarker.transform.localScale.y * defaultMarker.height;

        // Because && binds tighter than ||, a forced call always repositions. Otherwise the card
        // moves only when its leaving transition is idle and in its IN state.
        var needUpdatePosition = zForceReposition ||
            !zButton.LeavingTransition.IsTransitioning && zButton.LeavingTransition.State == DebugTransition.eState.IN;

        // Do not reposition the button in the middle of flicking so button doesn't get position override.
        if (needUpdatePosition)
        {
            this.PositionAnswerButton(zButton, defaultMarker.transform.localPosition);
        }

        this.ResizeAnswerButton(zButton, zNumAnswers, width, height);
    }

    /// <summary>
    /// Returns the first layout with as many default markers as there are answers, else the first
    /// layout, else null when the list is empty. Callers index markers by ButtonIndex, so the
    /// chosen layout needs at least as many markers as there are cards.
    /// </summary>
    private AnswerScreenButtonLayout RetrieveRelevantLayout(int zNumAnswers)
    {
        foreach (AnswerScreenButtonLayout layout in this.layouts)
        {
            if (layout.answerDefaultMarkers.Count == zNumAnswers)
            {
                return layout;
            }
        }
        if (this.layouts.Count > 0)
        {
            return this.layouts[0]; // Just use the first one if you can't find a match
        }
        return null;
    }

    /// <summary>
    /// Moves a selected card to its selected marker but sizes it by its default marker, so
    /// selection changes position only. When zReanchorTouchOnReposition is set, the flick view is
    /// told to re-anchor its touch point after the move.
    /// </summary>
    private void PositionSelectedAnswerButton(FlickableAnswerView zButton, int zNumAnswers, bool zReanchorTouchOnReposition)
    {
        AnswerScreenButtonLayout layout = this.RetrieveRelevantLayout(zNumAnswers);

        var defaultMarker = layout.answerDefaultMarkers[zButton.ButtonIndex];
        float width = defaultMarker.transform.localScale.x * defaultMarker.width;
        float height = defaultMarker.transform.localScale.y * defaultMarker.height;

        var marker = layout.answerSelectedMarkers[zButton.ButtonIndex];
        var needUpdatePosition = !zButton.LeavingTransition.IsTransitioning &&
                                 zButton.LeavingTransition.State == DebugTransition.eState.IN;
        
        // Do not reposition the button in the middle of flicking so button doesn't get position override.
        if (needUpdatePosition)
        {
            this.PositionAnswerButton(zButton, marker.localPosition);
            if (zReanchorTouchOnReposition)
            {
                zButton.FlickConfirmView.ForceTouchReanchor();
            }
        }

        this.ResizeAnswerButton(zButton, zNumAnswers, width, height);
    }

    /// <summary>
    /// Refreshes the card's visual and depth right after moving it.
    /// </summary>
    private void PositionAnswerButton(FlickableAnswerView zButton, Vector3 zGuideLocalPosition)
    {
        zButton.transform.localPosition = zGuideLocalPosition;
        zButton.RefreshVisualAndDepth();
    }

    /// <summary>
    /// Uniform scale that fits the card inside the marker: a card originally 400 by 500 in a 200 by
    /// 300 slot gets min(0.5, 0.6) = 0.5 on all three axes.
    /// </summary>
    private void ResizeAnswerButton(FlickableAnswerView zButton, int zNumAnswers, float zGuideWidth, float zGuideHeight)
    { 
        float scaleFactor = Mathf.Min(zGuideWidth / zButton.OriginalFlickViewWidgetWidth, zGuideHeight / zButton.OriginalFlickViewWidgetHeight);
        zButton.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
    }

    /// <summary>
    /// Unsubscribes each card from the forwarded events before destroying its GameObject, then
    /// empties the list.
    /// </summary>
    private void EnsureAllButtonsDestroyed()
    {
        foreach (FlickableAnswerView button in this.flickableAnswerViews)
        {
            button.ButtonPressedEvent.RemoveListener(this.inputEvent.Trigger);
            button.FlickConfirmView.FlickConfirmFinishedEvent.RemoveListener(this.HandleFlickConfirmEvent);
            button.FlickConfirmView.FlickWillSucceedEvent.RemoveListener(this.flickWillSucceedEvent.Trigger);

            var flickConfirmView = button.FlickConfirmView as GuiFlickConfirmChoosePlayerAnswerScreenView;
            flickConfirmView.FirstTouchEvent.RemoveListener(this.firstTouchEvent.Trigger);
            flickConfirmView.LastTouchEvent.RemoveListener(this.lastTouchEvent.Trigger);
            flickConfirmView.CardMoveEvent.RemoveListener(this.cardMoveEvent.Trigger);
            
            Destroy(button.gameObject);
        }
        this.flickableAnswerViews.Clear();
    }

    /// <summary>
    /// The idle timer restarts on every press, even a press that is not forwarded.
    /// </summary>
    private void HandleAnswerButtonPressedEvent(ChooseAnswerScreenAnswerButtonClickedEventArgs zE)
    {
        if (this.ShouldRespondToAnswerButtonClick())
        {
            this.inputEvent.Trigger(zE);
        }

        this.timeSinceAnswer = 0;
    }

    /// <summary>
    /// The event args are dropped; listeners get only the notification.
    /// </summary>
    private void HandleFlickConfirmEvent(GuiFlickConfirmImageEventArgs zE)
    {
        this.flickConfirmFinishedEvent.Trigger();
    }

    /// <summary>
    /// Both flags are read before RefreshView is called. hasSelectedStateBeenSetAgain is true when
    /// the selection differs from the previous refresh.
    /// </summary>
    private void RefreshAnswerButtonView(FlickableAnswerView zButton)
    {
        bool isSelected = zButton.IsSelected;
        bool hasSelectedStateBeenSetAgain = zButton.WasSelectedLastRefresh != isSelected;

        zButton.RefreshView();

        // Refresh the views depth
        var transitions = new List<DebugScreenSideSlideTransition>(zButton.GetComponents<DebugScreenSideSlideTransition>());

        if (isSelected)
        {
            // A selected card leaves through its TOP slide transition and is drawn above all
            // unselected cards.
            zButton.LeavingTransition = transitions.Find(x => x.Side == DebugScreenSideSlideTransition.eScreenSide.TOP);
            zButton.DepthControlWidget.depth = BUTTON_DEPTH_DIFF * (this.flickableAnswerViews.Count + BUTTON_DEPTH_COUNT_OFFSET);

            // If the button was previously unselected, we must refresh the position, and force a re-anchor of the
            // touch point.
            this.PositionSelectedAnswerButton(zButton, this.flickableAnswerViews.Count, hasSelectedStateBeenSetAgain);
        }
        else
        {
            // An unselected card leaves through its BOTTOM slide transition.
            zButton.LeavingTransition = transitions.Find(x => x.Side == DebugScreenSideSlideTransition.eScreenSide.BOTTOM);
            // Reset the depth to its default value.
            zButton.DepthControlWidget.depth = BUTTON_DEPTH_DIFF * zButton.ButtonIndex;

            // Only reposition if needed. We don't want to reanchor the touch, or the card will jump around as we drag it.
            this.PositionNotSelectedAnswerButton(zButton, this.flickableAnswerViews.Count, false);
        }

        // When allowed, PosIn is re-recorded so the leaving transition starts from wherever the
        // card now sits.
        var changedCardRequiresTransitionReset = this.ShouldResetTransitionOrigin(zButton);
        if (changedCardRequiresTransitionReset)
        {
            zButton.LeavingTransition.PosIn = zButton.LeavingTransition.RecordPosition();
        }
    }

    /// <summary>
    /// While flick testing is on, presses always pass. Otherwise a press is dropped if any card's
    /// flick view reports IsFlickComplete.
    /// </summary>
    private bool ShouldRespondToAnswerButtonClick()
    {
        if (SingletonMonoBehaviour<FlickVariableStorage>.Instance.IsTestingFlick)
        {
            return true;
        }

        // Don't respond if any card is being flicked (or flicked out)
        foreach (FlickableAnswerView answer in this.flickableAnswerViews)
        {
            if (answer.FlickConfirmView.IsFlickComplete())
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns true while flick testing is on. Otherwise returns false when IsAllowedToTransition
    /// is false or the leaving transition is running, so a moving card keeps its recorded origin.
    /// </summary>
    private bool ShouldResetTransitionOrigin(FlickableAnswerView zButton)
    {
        if (SingletonMonoBehaviour<FlickVariableStorage>.Instance.IsTestingFlick)
        {
            return true;
        }

        var choosePlayerFlickView = zButton.FlickConfirmView as GuiFlickConfirmChoosePlayerAnswerScreenView;
        if (choosePlayerFlickView != null && !choosePlayerFlickView.IsAllowedToTransition())
        {
            // Don't update the transition point if the card is currently being flicked, or between flicks
            return false;
        }

        if (zButton.LeavingTransition.IsTransitioning)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The idle timer advances by Time.deltaTime on each call, so it counts real seconds only when
    /// this is called once per frame.
    /// </summary>
    public void RefreshFlickHint(ChoosePlayerAnswerScreenState zScreenState)
    {
        bool wasSelected = true;

        this.timeSinceAnswer += Time.deltaTime;

        bool inTransition = zScreenState.State == ChoosePlayerAnswerScreenState.eScreenFlowState.IN;
        bool isIdleLongEnough = this.timeSinceAnswer > this.answerSelectHintCooldown;
        bool cardJustFlicked = this.AnyCardBeingFlicked();
        var overlayStates = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer;
        // The cast is reached only when the TUTORIAL overlay is open, because && short-circuits.
        bool tutorialPanelOpen = overlayStates.IsOverlayOpen(eGuiOverlayType.TUTORIAL)
                                 &&(overlayStates.GetOverlayState(eGuiOverlayType.TUTORIAL) as TutorialOverlayState).IsPanelOpen;
        bool isNotInOtherTransitions = !tutorialPanelOpen && !zScreenState.IsMidTransition;
        // With wasSelected fixed at true, the hint needs all of these: the screen flow state is
        // IN, no card is moving, no tutorial panel is open, no screen transition is running, and
        // more than answerSelectHintCooldown seconds have passed since the last press.
        var showFlickHint = !cardJustFlicked && isNotInOtherTransitions && isIdleLongEnough && inTransition == wasSelected;
        var showingAnotherHint = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.SLIDE_TO_CONFIRM);

        // Events are raised only when the wanted hint state and the SLIDE_TO_CONFIRM overlay
        // disagree. FlickStartedEventArgs is sent when the overlay is open but should not be;
        // FlickStoppedEventArgs with a card-shaped construction is sent when it should open. When
        // they agree, nothing is sent.
        if (!showFlickHint && showingAnotherHint)
        {
            this.inputEvent.Trigger(new FlickStartedEventArgs());
        }
        else if (showFlickHint && !showingAnotherHint)
        {
            // The hint targets the card whose AnswerNumber equals ChosenAnswerId; with no such
            // card nothing is sent.
            var button = this.GetCurrentlySelectedButton();
            if (button == null)
            {
                return;
            }

            var construction = FlickTutorialConstruction.BuildFromWidgetInOtherCamera(button.FlickConfirmView.TargetWidget);
            construction.type = eFlickTutorialBackgroundType.CARD;

            this.inputEvent.Trigger(new FlickStoppedEventArgs(construction));
        }
    }

    /// <summary>
    /// True if any card's flick view reports IsMoving.
    /// </summary>
    private bool AnyCardBeingFlicked()
    {
        foreach (FlickableAnswerView answerView in this.flickableAnswerViews)
        {
            if (answerView.FlickConfirmView.IsMoving())
            {
                return true;
            }
        }
        return false;
    }

    private FlickableAnswerView GetCurrentlySelectedButton()
    {
        foreach (FlickableAnswerView answer in this.flickableAnswerViews)
        {
            if (answer.AnswerNumber == SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChosenAnswerId)
            {
                return answer;
            }
        }
        return null;
    }
}
