using System;
using UnityEngine;

/// <summary> The UGC screens: the create hub and the challenge screen. </summary>
public static partial class AppMaster
{
    static partial void BuildUgcScenes(GameObject zRoot)
    {
        // The browse list asks the debug cheat object whether to show replicated creations (UgcCreateHubScreenScenarioListView).
        SceneBuilder.Add<CheatAddUgc>(zRoot);
        BuildUgcCreateHub(SceneBuilder.Get<UgcCreateHubScreenView>());
        BuildUgcTextEntry(SceneBuilder.Get<TextEntryScreenView>());
        BuildPartyUgcPicker(SceneBuilder.Get<PartyUgcPickerScreenView>());
    }

    /// <summary>
    /// PartyUgcPickerScreenView: measures the screen's width and visible area on its UIPanel (GetComponentInParent); its
    /// scrollView carries the GuiScrollingBackgroundAffectorView it looks up; the two creation areas (never used, used) of
    /// its creationContainer are the relayer's creationAreas; each area's grid clones its creation from a template kept in
    /// the view's switched-off templateContainer. One confirm button on phone and tablet.
    /// </summary>
    private static void BuildPartyUgcPicker(PartyUgcPickerScreenView zView)
    {
        GameObject view = zView.gameObject;
        view.AddComponent<UIPanel>();
        GuiScrollView scroll = Child<GuiScrollView>(view, "scrollView");
        scroll.gameObject.AddComponent<GuiScrollingBackgroundAffectorView>();
        SceneBuilder.Set(zView, "scrollView", scroll);
        GameObject templates = SceneBuilder.NewChild(view, "templateContainer");
        SceneBuilder.Set(zView, "templateContainer", templates);
        PartyUgcPickerScreenCreationContainerView container = Child<PartyUgcPickerScreenCreationContainerView>(view, "creationContainer");
        SceneBuilder.Set(zView, "creationContainer", container);
        PartyUgcPickerScreenCreationAreaView[] areas = new PartyUgcPickerScreenCreationAreaView[2];
        string[] names = { "neverUsedCreationsList", "usedCreationsList" };
        for (int i = 0; i < areas.Length; i++)
        {
            areas[i] = Child<PartyUgcPickerScreenCreationAreaView>(container.gameObject, names[i]);
            SceneBuilder.Set(container, names[i], areas[i]);
            PartyUgcPickerScreenCreationGridView grid = Child<PartyUgcPickerScreenCreationGridView>(areas[i].gameObject, "creationGrid");
            SceneBuilder.Set(areas[i], "creationGrid", grid);
            SceneBuilder.Set(grid, "prefabToClone", Child<PartyUgcPickerScreenCreationView>(templates, "creation"));
        }
        PartyUgcPickerScreenUserInputRelayer relayer = Child<PartyUgcPickerScreenUserInputRelayer>(view, "userInputRelayer");
        SceneBuilder.Set(relayer, "sharedInputs", new PartyUgcPickerScreenSharedUserInputs { creationAreas = areas });
        PartyUgcPickerScreenDeviceSpecificUserInputs inputs = new PartyUgcPickerScreenDeviceSpecificUserInputs { confirmButton = Child<GuiSimpleButtonView>(view, "confirmButton") };
        SceneBuilder.Set(relayer, "mobileInputs", inputs);
        SceneBuilder.Set(relayer, "tabletInputs", inputs);
    }

    /// <summary>
    /// TextEntryScreenView (party round's screen, written UGC enters here too) where its own scene data hasn't set it: one
    /// text field (the view's answerField, the card's inputField and the relayer's nameInputField) and one confirm button.
    /// </summary>
    private static void BuildUgcTextEntry(TextEntryScreenView zView)
    {
        if (zView.GetComponentInChildren<TextEntryScreenUserInputRelayer>(true) != null)
        {
            return;
        }
        GuiInputFieldView field = Child<GuiInputFieldView>(zView.gameObject, "answerField");
        FlickableTextEntryCardView card = Child<FlickableTextEntryCardView>(zView.gameObject, "flickableCard");
        SceneBuilder.Set(card, "inputField", field);
        SceneBuilder.Set(zView, "answerField", field);
        SceneBuilder.Set(zView, "flickableCard", card);
        TextEntryScreenUserInputRelayer relayer = Child<TextEntryScreenUserInputRelayer>(zView.gameObject, "userInputRelayer");
        TextEntryScreenSharedUserInputs shared = new TextEntryScreenSharedUserInputs
        {
            nameInputField = field, textScreenView = zView, flickConfirmView = Child<GuiFlickTextEntryScreenView>(card.gameObject, "flickConfirmView"),
        };
        SceneBuilder.Wire(shared, relayer.gameObject, 1);
        SceneBuilder.Set(relayer, "sharedInputs", shared);
        TextEntryScreenDeviceSpecificUserInputs inputs = new TextEntryScreenDeviceSpecificUserInputs { confirmationButton = Child<GuiSimpleButtonView>(zView.gameObject, "confirmationButton") };
        SceneBuilder.Set(relayer, "mobileInputs", inputs);
        SceneBuilder.Set(relayer, "tabletInputs", inputs);
    }

    /// <summary>
    /// UgcCreateHubScreenView: the main list (spotlight above the browse list) and the individual view are one each,
    /// shared by the view, the auto scroll view and the relayer (sharedInputs). The browse list's views are clones of
    /// templates kept in the browse view's switched-off "templates" (scenario, challenge, creation); the scroll view's
    /// browse view carries the GuiScrollingBackgroundAffectorView it looks up. The suggestion and shelved spotlights
    /// show one ticket, whose button is the relayer's spotlightTicketViewButton; the relayer's other buttons sit in the
    /// part that shows them (continue in the shelved creation, delete in the shelved spotlight, refresh in the
    /// suggestion, delete/share/save in the individual view). The spotlight scenario card has a position widget per
    /// scenario (UgcCreateHubSpotlightScenarioCardPositionContainerView finds them among its children).
    /// </summary>
    private static void BuildUgcCreateHub(UgcCreateHubScreenView zView)
    {
        GameObject view = zView.gameObject;
        view.AddComponent<UIPanel>();
        UgcCreateHubMainListView mainList = Child<UgcCreateHubMainListView>(view, "mainListView");
        UgcCreateHubBrowseView browse = Child<UgcCreateHubBrowseView>(mainList.gameObject, "browseView");
        browse.gameObject.AddComponent<GuiScrollingBackgroundAffectorView>();
        GameObject templates = SceneBuilder.NewChild(browse.gameObject, "templates");
        UgcCreateHubScreenScenarioListView scenarioList = Child<UgcCreateHubScreenScenarioListView>(browse.gameObject, "scenarioList");
        UgcCreateHubScreenScenarioView scenario = Child<UgcCreateHubScreenScenarioView>(templates, "scenario");
        UgcCreateHubScreenChallengeListView challengeList = Child<UgcCreateHubScreenChallengeListView>(scenario.gameObject, "challengeList");
        UgcCreateHubScreenChallengeView challenge = Child<UgcCreateHubScreenChallengeView>(templates, "challenge");
        UgcCreateHubScreenChallengeCreationListView creationList = Child<UgcCreateHubScreenChallengeCreationListView>(challenge.gameObject, "creationList");
        SceneBuilder.Set(browse, "templates", templates);
        SceneBuilder.Set(browse, "scenarioList", scenarioList);
        SceneBuilder.Set(scenarioList, "prefabToClone", scenario);
        SceneBuilder.Set(scenario, "challengeList", UgcTabMo(new UgcCreateHubScreenChallengeListViewTabMo(), challengeList));
        SceneBuilder.Set(challengeList, "prefabToClone", challenge);
        SceneBuilder.Set(challenge, "creationList", creationList);
        SceneBuilder.Set(creationList, "prefabToClone", Child<UgcCreateHubScreenCreationView>(templates, "creation"));

        UgcCreateHubSpotlightView spotlight = Child<UgcCreateHubSpotlightView>(mainList.gameObject, "spotlightView");
        SceneBuilder.Set(mainList, "browseView", browse);
        SceneBuilder.Set(mainList, "spotlightView", UgcTabMo(new UgcCreateHubSpotlightViewTabMo(), spotlight));
        UgcCreateHubSuggestionView suggestion = Child<UgcCreateHubSuggestionView>(spotlight.gameObject, "suggestionView");
        UgcCreateHubShelvedView shelved = Child<UgcCreateHubShelvedView>(spotlight.gameObject, "shelvedView");
        SceneBuilder.Set(spotlight, "suggestionView", suggestion);
        SceneBuilder.Set(spotlight, "shelvedView", shelved);
        UgcCreateHubSpotlightTicketView ticket = Child<UgcCreateHubSpotlightTicketView>(spotlight.gameObject, "ticketView");
        UgcCreateHubScreenSpotlightTicketViewButton ticketButton = Child<UgcCreateHubScreenSpotlightTicketViewButton>(ticket.gameObject, "spotlightTicketViewButton");
        SceneBuilder.Set(ticket, "ticketViewButton", ticketButton);
        UgcCreateHubSpotlightScenarioCardView card = Child<UgcCreateHubSpotlightScenarioCardView>(spotlight.gameObject, "scenarioCardView");
        GameObject cardContainer = Child<UgcCreateHubSpotlightScenarioCardContainerView>(card.gameObject, "cardContainer").gameObject;
        cardContainer.AddComponent<UITexture>();
        GameObject positions = Child<UgcCreateHubSpotlightScenarioCardPositionContainerView>(cardContainer, "positions").gameObject;
        foreach (Scenario.eScenarioType type in Enum.GetValues(typeof(Scenario.eScenarioType)))
        {
            UgcCreateHubSpotlightScenarioCardPositionWidget position = Child<UgcCreateHubSpotlightScenarioCardPositionWidget>(positions, type.ToString());
            position.gameObject.AddComponent<UIWidget>();
            SceneBuilder.Set(position, "scenarioType", type);
        }
        SceneBuilder.Set(card, "cardContainer", cardContainer.GetComponent<UgcCreateHubSpotlightScenarioCardContainerView>());
        foreach (UgcCreateHubSubSpotlightView sub in new UgcCreateHubSubSpotlightView[] { suggestion, shelved })
        {
            SceneBuilder.Set(sub, "ticketView", ticket);
            SceneBuilder.Set(sub, "scenarioCardView", card);
            SceneBuilder.Set(sub, "visuals", SceneBuilder.NewChild(sub.gameObject, "visuals"));
        }
        GameObject shelvedVisuals = shelved.transform.GetChild(0).gameObject;
        UgcCreateHubSpotlightDrawingCreationView shelvedDrawing = Child<UgcCreateHubSpotlightDrawingCreationView>(shelvedVisuals, "drawingCreationView");
        UgcCreateHubSpotlightWritingCreationView shelvedWriting = Child<UgcCreateHubSpotlightWritingCreationView>(shelvedVisuals, "writingCreationView");
        SceneBuilder.Set(shelved, "drawingCreationView", shelvedDrawing);
        SceneBuilder.Set(shelved, "writingCreationView", shelvedWriting);

        UgcCreateHubIndividualView individual = Child<UgcCreateHubIndividualView>(view, "individualView");
        UgcCreateHubScreenScrollView autoScroll = Child<UgcCreateHubScreenScrollView>(view, "autoScrollView");
        SceneBuilder.Set(autoScroll, "browseView", browse);
        SceneBuilder.Set(zView, "mainListView", mainList);
        SceneBuilder.Set(zView, "individualView", individual);
        SceneBuilder.Set(zView, "autoScrollView", autoScroll);

        UgcCreateHubScreenUserInputRelayer relayer = Child<UgcCreateHubScreenUserInputRelayer>(view, "userInputRelayer");
        SceneBuilder.Set(relayer, "sharedInputs", new UgcCreateHubScreenSharedUserInputs { browseView = browse, individualView = individual });
        GuiScrollView scroll = Child<GuiScrollView>(view, "scrollView");
        SceneBuilder.Set(zView, "scrollView", scroll);
        SceneBuilder.Set(autoScroll, "scrollView", scroll);
        UgcCreateHubScreenDeviceSpecificUserInputs inputs = new UgcCreateHubScreenDeviceSpecificUserInputs
        {
            spotlightTicketViewButton = ticketButton,
            drawingShelvedCreationButton = Child<GuiSimpleButtonView>(shelvedDrawing.gameObject, "drawingShelvedCreationButton"),
            writingShelvedCreationButton = Child<GuiSimpleButtonView>(shelvedWriting.gameObject, "writingShelvedCreationButton"),
            deleteShelvedChallengeButton = Child<GuiSimpleButtonView>(shelvedVisuals, "deleteShelvedChallengeButton"),
            refreshSuggestionButton = Child<GuiSimpleButtonView>(suggestion.transform.GetChild(0).gameObject, "refreshSuggestionButton"),
        };
        UgcCreateHubIndividualButtonContainerView buttons = Child<UgcCreateHubIndividualButtonContainerView>(individual.gameObject, "buttonContainer");
        inputs.deleteUgcButton = Child<GuiSimpleButtonView>(buttons.gameObject, "deleteUgcButton");
        inputs.shareButton = Child<UgcCreationShareButtonView>(buttons.gameObject, "shareButton");
        inputs.saveToCameraRollButton = Child<GuiSimpleButtonView>(buttons.gameObject, "saveToCameraRollButton");
        SceneBuilder.Set(buttons, "saveToCameraRollButton", inputs.saveToCameraRollButton);
        SceneBuilder.Set(individual, "buttonContainer", UgcTabMo(new UgcCreateHubIndividualButtonContainerViewTabMo(), buttons));
        SceneBuilder.Set(relayer, "mobileInputs", inputs);
        SceneBuilder.Set(relayer, "tabletInputs", inputs);
    }

    private static T Child<T>(GameObject zParent, string zName) where T : Component
    {
        return SceneBuilder.NewChild(zParent, zName).AddComponent<T>();
    }

    /// <summary> A view reference that is the same object on phones and tablets. </summary>
    private static TTabMo UgcTabMo<TTabMo, T>(TTabMo zTabMo, T zValue)
    {
        SceneBuilder.Set(zTabMo, "mobile", zValue);
        SceneBuilder.Set(zTabMo, "tablet", zValue);
        return zTabMo;
    }
}
