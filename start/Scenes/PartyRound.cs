using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Scene data of the party round: choosing and flicking answers, the written answer, the flick's tuning.
public static partial class AppMaster
{
    private const int CARD_WIDTH = 300, CARD_HEIGHT = 400, CARD_GAP = 20, MAX_ANSWERS = 6;
    private const float CARD_SLIDE = 2000f, CARD_SLIDE_SECONDS = 0.3f, CAMERA_Z = -1000f, CARD_SIT_Z = 10f, CARD_FLOAT_Z = 1f;

    static partial void BuildPartyRoundScenes(GameObject zRoot)
    {
        BuildFlickVariables(SceneBuilder.Get<FlickVariableStorage>());
        // FlickableFramedPictureAnswerView.SetPictureFrame takes a newspaper clipping by answer id (1 up).
        SceneBuilder.ListCounts["FrameObjects.newspaperClippingMaterials"] = MAX_ANSWERS + 1;
        GameObject camera = SceneBuilder.NewChild(zRoot, "cardCamera");
        camera.transform.localPosition = new Vector3(0f, 0f, CAMERA_Z);
        BuildChooseAnswer(camera.transform, SceneBuilder.Get<ChoosePlayerAnswerScreenView>());
        BuildTextEntry(camera.transform, SceneBuilder.Get<TextEntryScreenView>());
        BuildPartyContinue(SceneBuilder.Get<PartyContinueScreenView>());
    }

    /// <summary>
    /// FlickVariableStorage's tuning (Start wraps each in a FlickVariable read times its scale: acceleration, maxSpeed,
    /// minFlickSpeed, offScreenYPos x1000, thresholds x100): a card dragged up fast enough or far enough flies off
    /// (GuiFlickConfirmImageView.CalculateCanFlick) and, past offScreenYPos, is GONE and sends its event (sendEvent).
    /// </summary>
    private static void BuildFlickVariables(FlickVariableStorage zStorage)
    {
        SceneBuilder.Set(zStorage, "acceleration", -8f);
        SceneBuilder.Set(zStorage, "flickPositionThreshold", 3f);
        SceneBuilder.Set(zStorage, "absoluteFlickPositionThreshold", 9f);
        SceneBuilder.Set(zStorage, "maxSpeed", 4f);
        SceneBuilder.Set(zStorage, "minFlickSpeed", 1f);
        SceneBuilder.Set(zStorage, "lerpDuration", 0.3f);
        SceneBuilder.Set(zStorage, "bottomThreshold", 1f);
        SceneBuilder.Set(zStorage, "bottomCompresssionFactor", 0.2f);
        SceneBuilder.Set(zStorage, "offScreenYPos", 1.2f);
        SceneBuilder.Set(zStorage, "sendEvent", true);
    }

    /// <summary>
    /// CHOOSE_PLAYER_ANSWER. The container clones a template per answer (CreateAnswerButton): a picture card for
    /// player/UGC rounds (FlickablePlayerPictureAnswerView: SetName), a framed one for the others
    /// (FlickableFramedPictureAnswerView: SetPictureFrame) and a text card (FlickableTextAnswerView: SetText); it lays
    /// them out on the layout with as many markers as answers (RetrieveRelevantLayout) and slides them out with their
    /// TOP and BOTTOM DebugScreenSideSlideTransition. The input relayer listens to the same container.
    /// </summary>
    private static void BuildChooseAnswer(Transform zCamera, ChoosePlayerAnswerScreenView zView)
    {
        UIWidget screen = SceneBuilder.NewChild(zView.gameObject, "screenWidget").AddComponent<UIWidget>();
        screen.SetDimensions(Screen.width, Screen.height);

        // The transition area finds the cards below it (ChoosePlayerAnswerTransitionScreenView: GetComponentsInChildren).
        ChoosePlayerAnswerTransitionScreenView transition = SceneBuilder.NewChild(zView.gameObject, "transitionArea").AddComponent<ChoosePlayerAnswerTransitionScreenView>();
        SceneBuilder.Set(zView, "transitionArea", transition);
        ChooseAnswerScreenAnswerButtonViewContainer container = SceneBuilder.NewChild(transition.gameObject, "answerButtonContainer").AddComponent<ChooseAnswerScreenAnswerButtonViewContainer>();
        SceneBuilder.Set(container, "imageAnswerButtonTemplate", NewAnswerCard<FlickablePlayerPictureAnswerView>(container.gameObject, "imageAnswerButtonTemplate", zCamera, screen));
        SceneBuilder.Set(container, "pictureImageAnswerButtonTemplate", NewAnswerCard<FlickableFramedPictureAnswerView>(container.gameObject, "pictureImageAnswerButtonTemplate", zCamera, screen));
        SceneBuilder.Set(container, "textEntryAnswerButtonTemplate", NewAnswerCard<FlickableTextAnswerView>(container.gameObject, "textEntryAnswerButtonTemplate", zCamera, screen));
        SceneBuilder.Set(container, "layouts", Enumerable.Range(1, MAX_ANSWERS).Select(n => NewAnswerLayout(container.gameObject, n)).ToList());
        SceneBuilder.Set(zView, "answerButtonContainer", container);

        ChooseAnswerScreenUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<ChooseAnswerScreenUserInputRelayer>();
        // The joker swipe that the confirmation area shows (ChooseAnswerUseJokerView.jokersButton, the button shown with no
        // jokers left beside it) is the one the relayer hears (useJokerToggleButton, disabledJokerButton); one area on phones and tablets.
        ChooseAnswerScreenConfirmationAreaView area = SceneBuilder.NewChild(zView.gameObject, "confirmationAreaView").AddComponent<ChooseAnswerScreenConfirmationAreaView>();
        ChooseAnswerUseJokerView joker = SceneBuilder.NewChild(area.gameObject, "jokerView").AddComponent<ChooseAnswerUseJokerView>();
        ChooseAnswerScreenDeviceSpecificUserInputs buttons = new ChooseAnswerScreenDeviceSpecificUserInputs
        {
            useJokerToggleButton = SceneBuilder.NewChild(joker.gameObject, "jokersButton").AddComponent<GuiSwipeButtonView>(),
            disabledJokerButton = SceneBuilder.NewChild(joker.gameObject, "jokersDisabledButton").AddComponent<GuiSimpleButtonView>(),
        };
        SceneBuilder.Set(joker, "jokersButton", buttons.useJokerToggleButton);
        SceneBuilder.Set(joker, "jokersDisabledButton", buttons.disabledJokerButton.gameObject);
        SceneBuilder.Set(area, "jokerView", joker);
        ChooseAnswerScreenConfirmationAreaViewTabMo areas = new ChooseAnswerScreenConfirmationAreaViewTabMo();
        SceneBuilder.Set(areas, "mobile", area);
        SceneBuilder.Set(areas, "tablet", area);
        SceneBuilder.Set(zView, "confirmationAreaView", areas);
        SceneBuilder.Set(relayer, "mobileInputs", buttons);
        SceneBuilder.Set(relayer, "tabletInputs", buttons);
        SceneBuilder.Set(relayer, "sharedInputs", new ChooseAnswerScreenSharedUserInputs { answerButtonContainer = container });
    }

    /// <summary>
    /// An answer card: the card floats (FlickableObjectView.floatingObject, seen from cameraTransform) and holds the
    /// flick view, a card-sized widget that is its own target (TargetWidget), with the picture, the tap button and the
    /// label on it.
    /// </summary>
    private static T NewAnswerCard<T>(GameObject zParent, string zName, Transform zCamera, UIWidget zScreen) where T : FlickableAnswerView
    {
        GameObject card = SceneBuilder.NewChild(zParent, zName);
        foreach (DebugScreenSideSlideTransition.eScreenSide side in new[] { DebugScreenSideSlideTransition.eScreenSide.TOP, DebugScreenSideSlideTransition.eScreenSide.BOTTOM })
        {
            DebugScreenSideSlideTransition slide = card.AddComponent<DebugScreenSideSlideTransition>();
            slide.Side = side;
            slide.PosOut = new Vector3(0f, side == DebugScreenSideSlideTransition.eScreenSide.TOP ? CARD_SLIDE : -CARD_SLIDE, 0f);
            slide.TransitionDuration = CARD_SLIDE_SECONDS;
        }
        GameObject floating = SceneBuilder.NewChild(card, "floatingObject");
        GuiFlickConfirmChoosePlayerAnswerScreenView flick = NewFlickTarget<GuiFlickConfirmChoosePlayerAnswerScreenView>(floating);
        GameObject flickObject = flick.gameObject;
        SceneBuilder.Set(flick, "screenWidget", zScreen);
        T view = card.AddComponent<T>();
        SetFloating(view, floating.transform, zCamera);
        SceneBuilder.Set(view, "floatingObjectFloatZFivePlusAnswers", CARD_FLOAT_Z);
        SceneBuilder.Set(view, "button", SceneBuilder.NewChild(flickObject, "button").AddComponent<GuiSimpleButtonView>());
        UIWidget guide = SceneBuilder.NewChild(card, "cardWidgetGuide").AddComponent<UIWidget>();
        guide.SetDimensions(CARD_WIDTH, CARD_HEIGHT);
        SceneBuilder.Set(view, "cardWidgetGuide", guide);
        if (view is FlickablePictureAnswerView)
        {
            SceneBuilder.Set(view, "pictureUITexture", SceneBuilder.NewChild(flickObject, "pictureUITexture").AddComponent<UITexture>());
        }
        string label = view is FlickableTextAnswerView ? "textLabel" : view is FlickablePlayerPictureAnswerView ? "nameLabel" : null;
        if (label != null)
        {
            SceneBuilder.Set(view, label, SceneBuilder.NewChild(flickObject, label).AddComponent<UILabel>());
        }
        return view;
    }

    /// <summary>
    /// The card's flick view: a card-sized widget that is its own target (TargetWidget) and takes the touches that start
    /// on it (GuiAbstractTouchableElementView: GetComponent&lt;Collider&gt;).
    /// </summary>
    private static T NewFlickTarget<T>(GameObject zFloating, int zWidth = CARD_WIDTH, int zHeight = CARD_HEIGHT) where T : Component
    {
        GameObject flickObject = SceneBuilder.NewChild(zFloating, "flickConfirmView");
        flickObject.AddComponent<UITexture>().SetDimensions(zWidth, zHeight);
        flickObject.AddComponent<BoxCollider>().size = new Vector3(zWidth, zHeight, 1f);
        T flick = flickObject.AddComponent<T>();
        SceneBuilder.Set(flick, "target", flickObject);
        return flick;
    }

    /// <summary> A FlickableObjectView's floating part, seen from the card camera, sitting and floating in front of the UI camera's near plane (its touch rays start there). </summary>
    private static void SetFloating(FlickableObjectView zView, Transform zFloating, Transform zCamera)
    {
        SceneBuilder.Set(zView, "floatingObject", zFloating);
        SceneBuilder.Set(zView, "cameraTransform", zCamera);
        SceneBuilder.Set(zView, "floatingObjectSitZ", CARD_SIT_Z);
        SceneBuilder.Set(zView, "floatingObjectFloatZ", CARD_FLOAT_Z);
    }

    /// <summary>
    /// TEXT_ENTRY: the written answer is typed into the answerField on the flickable card (FlickableTextEntryCardView:
    /// inputField, its collider, the textContainer kept in place when the card moves to its high/low marker) and the card
    /// is flicked (its flickCollider switched on in CONFIRMING mode) to send it. The relayer hears the same field
    /// (nameInputField), the card's flick view and the view; UGC writing uses the confirmationButton, which the view's
    /// slideInConfirmation shows while the question can be confirmed and its slideOutConfirmation hides otherwise.
    /// </summary>
    private static void BuildTextEntry(Transform zCamera, TextEntryScreenView zView)
    {
        GameObject card = SceneBuilder.NewChild(zView.gameObject, "flickableCard");
        GameObject floating = SceneBuilder.NewChild(card, "floatingObject");
        GuiFlickTextEntryScreenView flick = NewFlickTarget<GuiFlickTextEntryScreenView>(floating);
        GameObject text = SceneBuilder.NewChild(flick.gameObject, "textContainer");
        GuiInputFieldView field = SceneBuilder.NewChild(text, "answerField").AddComponent<GuiInputFieldView>();
        BoxCollider fieldCollider = field.gameObject.AddComponent<BoxCollider>();
        FlickableTextEntryCardView cardView = card.AddComponent<FlickableTextEntryCardView>();
        SetFloating(cardView, floating.transform, zCamera);
        SceneBuilder.Set(cardView, "highPositionMarker", SceneBuilder.NewChild(zView.gameObject, "highPositionMarker").transform);
        SceneBuilder.Set(cardView, "lowPositionMarker", SceneBuilder.NewChild(zView.gameObject, "lowPositionMarker").transform);
        SceneBuilder.Set(cardView, "textContainer", text.transform);
        SceneBuilder.Set(cardView, "flickCollider", flick.GetComponent<BoxCollider>());
        SceneBuilder.Set(cardView, "inputField", field);
        SceneBuilder.Set(cardView, "inputFieldCollider", fieldCollider);
        SceneBuilder.Set(zView, "answerField", field);
        SceneBuilder.Set(zView, "flickableCard", cardView);

        TextEntryScreenUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<TextEntryScreenUserInputRelayer>();
        TextEntryScreenSharedUserInputs shared = new TextEntryScreenSharedUserInputs { nameInputField = field, textScreenView = zView, flickConfirmView = flick };
        SceneBuilder.Wire(shared, relayer.gameObject, 1);
        SceneBuilder.Set(relayer, "sharedInputs", shared);
        TextEntryScreenDeviceSpecificUserInputs buttons = new TextEntryScreenDeviceSpecificUserInputs();
        SceneBuilder.Wire(buttons, zView.gameObject, 1);
        SceneBuilder.Set(relayer, "mobileInputs", buttons);
        SceneBuilder.Set(relayer, "tabletInputs", buttons);
        GameObject confirm = buttons.confirmationButton.gameObject;
        SceneBuilder.Set(zView, "slideInConfirmation", TabMo(new SequenceTabMo(), EnableSequence(zView.gameObject, "slideInConfirmation", confirm, true)));
        SceneBuilder.Set(zView, "slideOutConfirmation", TabMo(new SequenceTabMo(), EnableSequence(zView.gameObject, "slideOutConfirmation", confirm, false)));
    }

    /// <summary>
    /// PARTY_CONTINUE's hold-to-start button: one button that the relayer hears pressed (startGameButton), the start view
    /// holds (StartGameButtonView.startButton) and the fill below it watches while held (NguiSpriteFillButtonView.button,
    /// found by StartGameFillView: GetComponentsInChildren); the fill completes after START_HOLD_SECONDS of holding.
    /// </summary>
    private static void BuildPartyContinue(PartyContinueScreenView zView)
    {
        const float START_HOLD_SECONDS = 0.2f;
        GameObject owner = SceneBuilder.NewChild(zView.gameObject, "startButtonOwner");
        StartGameButtonView start = SceneBuilder.NewChild(owner, "startGameButtonView").AddComponent<StartGameButtonView>();
        GuiSimpleButtonView button = SceneBuilder.NewChild(start.gameObject, "startGameButton").AddComponent<GuiSimpleButtonView>();
        StartGameFillView fill = SceneBuilder.NewChild(start.gameObject, "fillController").AddComponent<StartGameFillView>();
        NguiSpriteFillButtonView filling = SceneBuilder.NewChild(fill.gameObject, "fill").AddComponent<NguiSpriteFillButtonView>();
        SceneBuilder.Set(filling, "button", button);
        SceneBuilder.Set(filling, "fillDuration", START_HOLD_SECONDS);
        SceneBuilder.Set(start, "fillController", fill);
        SceneBuilder.Set(start, "startButton", button);
        SceneBuilder.Set(zView, "startButtonOwner", owner);
        SceneBuilder.Set(zView, "startGameButtonView", start);
        PartyContinueScreenUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<PartyContinueScreenUserInputRelayer>();
        PartyContinueScreenSharedUserInputs shared = new PartyContinueScreenSharedUserInputs { startGameButtonView = start, startGameButton = button };
        SceneBuilder.Wire(shared, zView.gameObject, 1);
        SceneBuilder.Set(relayer, "sharedInputs", shared);
    }

    /// <summary> The card places for zCount answers: in a row below the middle, each card-sized (ResizeAnswerButton); the chosen card comes to the middle. </summary>
    private static AnswerScreenButtonLayout NewAnswerLayout(GameObject zParent, int zCount)
    {
        AnswerScreenButtonLayout layout = SceneBuilder.NewChild(zParent, "layout" + zCount).AddComponent<AnswerScreenButtonLayout>();
        layout.answerDefaultMarkers = new List<UIWidget>();
        layout.answerSelectedMarkers = new List<Transform>();
        for (int i = 0; i < zCount; i++)
        {
            float x = (i - (zCount - 1) / 2f) * (CARD_WIDTH + CARD_GAP);
            UIWidget marker = SceneBuilder.NewChild(layout.gameObject, "default" + i).AddComponent<UIWidget>();
            marker.SetDimensions(CARD_WIDTH, CARD_HEIGHT);
            marker.transform.localPosition = new Vector3(x, -CARD_HEIGHT / 2f, 0f);
            layout.answerDefaultMarkers.Add(marker);
            GameObject selected = SceneBuilder.NewChild(layout.gameObject, "selected" + i);
            selected.transform.localPosition = Vector3.zero;
            layout.answerSelectedMarkers.Add(selected.transform);
        }
        return layout;
    }
}
