using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Scene data of the party round (J11-J16): choosing and flicking answers, the flick's tuning.
public static partial class AppMaster
{
    private const int CARD_WIDTH = 300, CARD_HEIGHT = 400, CARD_GAP = 20, MAX_ANSWERS = 6;
    private const float CARD_SLIDE = 2000f, CARD_SLIDE_SECONDS = 0.3f, CAMERA_Z = -1000f, CARD_SIT_Z = 10f, CARD_FLOAT_Z = 1f;

    static partial void BuildPartyRoundScenes(GameObject zRoot)
    {
        BuildFlickVariables(SceneBuilder.Get<FlickVariableStorage>());
        // FlickableFramedPictureAnswerView.SetPictureFrame takes a newspaper clipping by answer id (1 up).
        SceneBuilder.ListCounts["FrameObjects.newspaperClippingMaterials"] = MAX_ANSWERS + 1;
        BuildChooseAnswer(zRoot, SceneBuilder.Get<ChoosePlayerAnswerScreenView>());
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
    private static void BuildChooseAnswer(GameObject zRoot, ChoosePlayerAnswerScreenView zView)
    {
        GameObject camera = SceneBuilder.NewChild(zRoot, "cardCamera");
        camera.transform.localPosition = new Vector3(0f, 0f, CAMERA_Z);
        UIWidget screen = SceneBuilder.NewChild(zView.gameObject, "screenWidget").AddComponent<UIWidget>();
        screen.SetDimensions(Screen.width, Screen.height);

        // The transition area finds the cards below it (ChoosePlayerAnswerTransitionScreenView: GetComponentsInChildren).
        ChoosePlayerAnswerTransitionScreenView transition = SceneBuilder.NewChild(zView.gameObject, "transitionArea").AddComponent<ChoosePlayerAnswerTransitionScreenView>();
        SceneBuilder.Set(zView, "transitionArea", transition);
        ChooseAnswerScreenAnswerButtonViewContainer container = SceneBuilder.NewChild(transition.gameObject, "answerButtonContainer").AddComponent<ChooseAnswerScreenAnswerButtonViewContainer>();
        SceneBuilder.Set(container, "imageAnswerButtonTemplate", NewAnswerCard<FlickablePlayerPictureAnswerView>(container.gameObject, "imageAnswerButtonTemplate", camera.transform, screen));
        SceneBuilder.Set(container, "pictureImageAnswerButtonTemplate", NewAnswerCard<FlickableFramedPictureAnswerView>(container.gameObject, "pictureImageAnswerButtonTemplate", camera.transform, screen));
        SceneBuilder.Set(container, "textEntryAnswerButtonTemplate", NewAnswerCard<FlickableTextAnswerView>(container.gameObject, "textEntryAnswerButtonTemplate", camera.transform, screen));
        SceneBuilder.Set(container, "layouts", Enumerable.Range(1, MAX_ANSWERS).Select(n => NewAnswerLayout(container.gameObject, n)).ToList());
        SceneBuilder.Set(zView, "answerButtonContainer", container);

        ChooseAnswerScreenUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<ChooseAnswerScreenUserInputRelayer>();
        ChooseAnswerScreenDeviceSpecificUserInputs buttons = new ChooseAnswerScreenDeviceSpecificUserInputs();
        SceneBuilder.Wire(buttons, relayer.gameObject, 1);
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
        GameObject flickObject = SceneBuilder.NewChild(floating, "flickConfirmView");
        flickObject.AddComponent<UITexture>().SetDimensions(CARD_WIDTH, CARD_HEIGHT);
        // The flick view takes the touches that start on the card (GuiAbstractTouchableElementView: GetComponent<Collider>).
        flickObject.AddComponent<BoxCollider>().size = new Vector3(CARD_WIDTH, CARD_HEIGHT, 1f);
        GuiFlickConfirmChoosePlayerAnswerScreenView flick = flickObject.AddComponent<GuiFlickConfirmChoosePlayerAnswerScreenView>();
        SceneBuilder.Set(flick, "target", flickObject);
        SceneBuilder.Set(flick, "screenWidget", zScreen);
        T view = card.AddComponent<T>();
        SceneBuilder.Set(view, "floatingObject", floating.transform);
        SceneBuilder.Set(view, "cameraTransform", zCamera);
        // Sitting and floating depths in front of the UI camera's near plane (its touch rays start there).
        SceneBuilder.Set(view, "floatingObjectSitZ", CARD_SIT_Z);
        SceneBuilder.Set(view, "floatingObjectFloatZ", CARD_FLOAT_Z);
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
