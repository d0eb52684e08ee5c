using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class AppMaster
{
    static partial void BuildDebugScenes(GameObject zRoot)
    {
        // DebugServerInputHandler sets activeServer = DEBUG_SERVER and the requests then reach the in-app fake console
        // (EventProcessorSystem.ConsoleConnectivityWorker): the scene holds it beside the console's worker.
        SceneBuilder.Add<DebugConsoleConnectivityWorker>(zRoot);
        BuildDebugServerSetup(SceneBuilder.Get<DebugServerSetupScreenView>());
        BuildCameraFXFeed(zRoot);
        BuildFlickTest(SceneBuilder.Get<FlickTestScreenView>());
    }

    /// <summary>
    /// FlickTestScreenView's answers (GetComponentsInChildren&lt;FlickTestAnswer&gt;): a card in its cardContainer, holding
    /// the flick view (GuiFlickFlickTestScreenView, its own target, with the collider its touches start on) and the
    /// FlickTestButton whose press makes the card current (FlickTestScreenState.CurrentCardId). The highlight the selected
    /// answer shows (selectedVisuals) is a label here, so that the printout shows it.
    /// </summary>
    private static void BuildFlickTest(FlickTestScreenView zView)
    {
        FlickTestAnswer answer = SceneBuilder.NewChild(zView.gameObject, "answer").AddComponent<FlickTestAnswer>();
        GameObject container = SceneBuilder.NewChild(answer.gameObject, "cardContainer");
        SceneBuilder.Set(answer, "cardContainer", container.transform);
        SceneBuilder.Set(answer, "selectedCardPositionMarker", SceneBuilder.NewChild(answer.gameObject, "selectedCardPositionMarker").transform);
        UILabel highlight = SceneBuilder.NewChild(answer.gameObject, "selectedVisuals").AddComponent<UILabel>();
        highlight.text = "SELECTED";
        SceneBuilder.Set(answer, "selectedVisuals", new List<GameObject> { highlight.gameObject });
        SceneBuilder.Set(answer, "notSelectedVisuals", new List<GameObject>());
        GameObject card = SceneBuilder.NewChild(container, "card");
        card.AddComponent<UITexture>().SetDimensions(FLICK_CARD_SIZE, FLICK_CARD_SIZE);
        card.AddComponent<BoxCollider>().size = new Vector3(FLICK_CARD_SIZE, FLICK_CARD_SIZE, 1f);
        GuiFlickFlickTestScreenView flick = card.AddComponent<GuiFlickFlickTestScreenView>();
        SceneBuilder.Set(flick, "target", card);
        SceneBuilder.Set(card.AddComponent<FlickTestButton>(), "flickView", flick);
    }

    private const int FLICK_CARD_SIZE = 300;

    /// <summary>
    /// CameraFXPrototypeScreenView finds the CameraFXTestFeedView (FindObjectOfType), whose effect list the next/previous
    /// buttons step through and whose current effect name the screen shows: one effect per feed usage, named after it.
    /// </summary>
    private static void BuildCameraFXFeed(GameObject zRoot)
    {
        CameraFXTestFeedView feed = SceneBuilder.Add<CameraFXTestFeedView>(zRoot);
        List<CameraFXTestFeedView.EffectTextureReference> effects = new List<CameraFXTestFeedView.EffectTextureReference>();
        foreach (eCameraFXFeedUsage usage in Enum.GetValues(typeof(eCameraFXFeedUsage)))
        {
            effects.Add(new CameraFXTestFeedView.EffectTextureReference { name = usage.ToString(), material = new Material(Shader.Find("Unlit/Texture")), feedUsage = usage });
        }
        SceneBuilder.Set(feed, "effectTextures", effects);
    }

    /// <summary>
    /// DebugServerSetupScreenView refreshes its setupView (BeforeFirstRefresh fills the questions) and its relayer listens
    /// to the start button of that same area view (sharedInputs.setupView). The option toggles
    /// (DebugServerSetupOptionsToggleButton, one per toggleType) and the round choices (DebugServerSetupChoicesRoundButton,
    /// one per roundType, in roundChoicesArea, which OpenRounds shows), the scenario choices (DebugServerSetupChoicesScenarioButton,
    /// one per scenarioType, in scenarioChoicesArea, which OpenScenarios shows) and the UGC-enabled choices
    /// (DebugServerSetupChoicesUgcEnabledButton, one per enabledState, in enabledUgcChoicesArea, which OpenUgcEnabled shows)
    /// point at the area view; each is named after its value.
    /// </summary>
    private static void BuildDebugServerSetup(DebugServerSetupScreenView zView)
    {
        DebugServerSetupAreaView area = SceneBuilder.NewChild(zView.gameObject, "setupView").AddComponent<DebugServerSetupAreaView>();
        SceneBuilder.Set(zView, "setupView", area);
        DebugServerSetupScreenUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<DebugServerSetupScreenUserInputRelayer>();
        SceneBuilder.Set(relayer, "sharedInputs", new DebugServerSetupScreenSharedUserInputs { setupView = area });
        foreach (DebugServerSetupOptionsToggleButton.eToggleButtonType type in Enum.GetValues(typeof(DebugServerSetupOptionsToggleButton.eToggleButtonType)))
        {
            DebugServerSetupOptionsToggleButton toggle = SceneBuilder.NewChild(area.gameObject, type.ToString()).AddComponent<DebugServerSetupOptionsToggleButton>();
            SceneBuilder.Set(toggle, "toggleType", type);
            SceneBuilder.Set(toggle, "setupView", area);
        }
        BuildChoices<DebugServerSetupChoicesRoundButton, RoundTypeEnumUtil.eRoundType>(area, "roundChoicesArea", "roundType");
        BuildChoices<DebugServerSetupChoicesScenarioButton, Scenario.eScenarioType>(area, "scenarioChoicesArea", "scenarioType");
        BuildChoices<DebugServerSetupChoicesUgcEnabledButton, eUgcEnabledState>(area, "enabledUgcChoicesArea", "enabledState");
    }

    /// <summary> A choices area of the set-up (its field zAreaField) with a TButton per TValue (the button's zValueField). </summary>
    private static void BuildChoices<TButton, TValue>(DebugServerSetupAreaView zArea, string zAreaField, string zValueField) where TButton : Component where TValue : struct, Enum
    {
        DebugServerSetupChoicesArea choices = SceneBuilder.NewChild(zArea.gameObject, zAreaField).AddComponent<DebugServerSetupChoicesArea>();
        SceneBuilder.Set(zArea, zAreaField, choices);
        foreach (TValue value in Enum.GetValues(typeof(TValue)))
        {
            TButton choice = SceneBuilder.NewChild(choices.gameObject, value.ToString()).AddComponent<TButton>();
            SceneBuilder.Set(choice, zValueField, value);
            SceneBuilder.Set(choice, "setupView", zArea);
        }
    }
}
