using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scene data of options, navigation bar, popups and tutorials. Each view's input relayer holds the same buttons
/// the view shows (its tablet and mobile inputs alike), so a button sits where the view hides or shows it.
/// </summary>
public static partial class AppMaster
{
    static partial void BuildAppScenes(GameObject zRoot)
    {
        BuildOptions(SceneBuilder.Get<OptionsOverlayView>());
        BuildNavigationBar(SceneBuilder.Get<NavigationBarOverlayView>());
        BuildPopups();
        BuildTutorial(SceneBuilder.Get<TutorialOverlayView>());
    }

    /// <summary>
    /// OptionsOverlayView: the cog in the top bar; the full menu's buttons each under the owner object that
    /// OptionsOverlayFullView.RefreshButtonVisuals shows or hides, inside the full view that RefreshView shows only FULL_SCREEN.
    /// </summary>
    private static void BuildOptions(OptionsOverlayView zView)
    {
        OptionsOverlayTopBarView topBar = SceneBuilder.NewChild(zView.gameObject, "topBarView").AddComponent<OptionsOverlayTopBarView>();
        OptionsOverlayFullView full = SceneBuilder.NewChild(zView.gameObject, "fullView").AddComponent<OptionsOverlayFullView>();
        SceneBuilder.Set(zView, "topBarView", topBar);
        SceneBuilder.Set(zView, "fullView", TabMo<OptionsOverlayFullViewTabMo>(full));
        Inputs<OptionsOverlayUserInputRelayer>(zView, new OptionsOverlayDeviceSpecificUserInputs
        {
            cogButton = Button<GuiSimpleButtonView>(topBar.gameObject, "cogButton"),
            soundMuteButton = OwnedButton(full, "muteButtonOwner", "soundMuteButton"),
            disconnectButton = OwnedButton(full, "leaveButtonOwner", "disconnectButton"),
            manualIpButton = OwnedButton(full, "enterIPButtonOwner", "manualIpButton"),
            connectionHelpButton = OwnedButton(full, "connectionHelpButtonOwner", "connectionHelpButton"),
            introSlidesButton = OwnedButton(full, "viewIntroButtonOwner", "introSlidesButton"),
            legalInfoButton = OwnedButton(full, "legalInfoButtonOwner", "legalInfoButton"),
        });
    }

    /// <summary>
    /// NavigationBarOverlayView shows and hides the back button its relayer listens to; the phone's back key presses it
    /// (AndroidBackButtonView), which is how GuiBackEventInputHandler is reached from the key: while no such button
    /// shows, AndroidBackButtonWorker takes the key as leaving the app.
    /// </summary>
    private static void BuildNavigationBar(NavigationBarOverlayView zView)
    {
        GuiSimpleButtonView back = Button<GuiSimpleButtonView>(zView.gameObject, "backButton");
        BackKey(back);
        NavigationBarOverlayFinishedPassPlayGameButton finished = Button<NavigationBarOverlayFinishedPassPlayGameButton>(zView.gameObject, "finishedPassPlayGameButton");
        SceneBuilder.Set(zView, "backButton", back);
        SceneBuilder.Set(zView, "passPlayGameFinishedButton", finished);
        Inputs<NavigationBarOverlayUserInputRelayer>(zView, new NavigationBarOverlayDeviceSpecificUserInputs { backButton = back, finishedPassPlayGameButton = finished });
    }

    /// <summary>
    /// BinaryPopupView: one config per eBinaryPopupIntent, its message the localised BinaryPopup_INTENT, all sharing one
    /// confirm and one cancel button (Awake subscribes each once); the back key presses cancel (BinaryPopupCancelButton.androidBackButton).
    /// The other popups: their relayers' buttons are the ones inside the shown popup view.
    /// </summary>
    private static void BuildPopups()
    {
        BinaryPopupOverlayView binary = SceneBuilder.Get<BinaryPopupOverlayView>();
        BinaryPopupView dialogue = SceneBuilder.NewChild(binary.gameObject, "dialogueView").AddComponent<BinaryPopupView>();
        BinaryPopupConfirmButton confirm = Button<BinaryPopupConfirmButton>(dialogue.gameObject, "confirmButton");
        BinaryPopupCancelButton cancel = Button<BinaryPopupCancelButton>(dialogue.gameObject, "cancelButton");
        cancel.androidBackButton = BackKey(cancel);
        SceneBuilder.Set(dialogue, "popupConfigs", Enum.GetValues<eBinaryPopupIntent>().Select(i => new BinaryPopupView.BinaryPopupConfig
        {
            intent = i, messageTextId = "BinaryPopup_" + i, confirmButton = confirm, cancelButton = cancel,
        }).ToList());
        SceneBuilder.Set(binary, "dialogueView", TabMo<BinaryPopupViewTabMo>(dialogue));
        Inputs<BinaryPopupOverlayUserInputRelayer>(binary, new BinaryPopupOverlayDeviceSpecificUserInputs { popupView = dialogue });

        BinaryObjectPopupOverlayView objectPopup = SceneBuilder.Get<BinaryObjectPopupOverlayView>();
        BinaryObjectPopupView objectView = SceneBuilder.NewChild(objectPopup.gameObject, "popupView").AddComponent<BinaryObjectPopupView>();
        BinaryObjectPopupConfirmButton objectConfirm = Button<BinaryObjectPopupConfirmButton>(objectView.gameObject, "confirmButton");
        SceneBuilder.Set(objectView, "confirmButton", objectConfirm);
        SceneBuilder.Set(objectPopup, "popupView", TabMo<BinaryObjectPopupViewTabMo>(objectView));
        Inputs<BinaryObjectPopupOverlayUserInputRelayer>(objectPopup, new BinaryObjectPopupOverlayDeviceSpecificUserInputs
        {
            confirmButton = objectConfirm, cancelButton = Button<GuiSimpleButtonView>(objectView.gameObject, "cancelButton"),
        });

        UnaryPopupOverlayView unary = SceneBuilder.Get<UnaryPopupOverlayView>();
        UnaryPopupView unaryView = SceneBuilder.NewChild(unary.gameObject, "popupView").AddComponent<UnaryPopupView>();
        SceneBuilder.Set(unary, "popupView", TabMo<UnaryPopupViewTabMo>(unaryView));
        Inputs<UnaryPopupOverlayUserInputRelayer>(unary, new UnaryPopupOverlayDeviceSpecificUserInputs { dismissButton = Button<GuiSimpleButtonView>(unaryView.gameObject, "dismissButton") });
    }

    /// <summary>
    /// TutorialOverlayView: the info button (TutorialOverlayButtonContainer.infoButton, the relayer's tutorialInfoButton,
    /// pressed by the back key while open); the shared area with one TutorialSharedDetails per template type and the
    /// continue button; one area per template type (RefreshView finds it by VisualType): plain text, and the unique ones
    /// with their instruction steps (create hub: the two Tutorial_CreateHubFirstVisit_*_Instructions texts). Each area's
    /// closingSequence waits a moment (WaitSequenceStep) before the area reports it has closed.
    /// </summary>
    private static void BuildTutorial(TutorialOverlayView zView)
    {
        TutorialOverlayButtonContainer box = SceneBuilder.NewChild(zView.gameObject, "infoButtonContainer").AddComponent<TutorialOverlayButtonContainer>();
        ButtonInteractionToggleView toggle = SceneBuilder.NewChild(box.gameObject, "infoButton").AddComponent<ButtonInteractionToggleView>();
        GuiSimpleButtonView info = Button<GuiSimpleButtonView>(toggle.gameObject, "tutorialInfoButton");
        SceneBuilder.Set(box, "infoButton", toggle);
        SceneBuilder.Set(box, "androidBackButton", BackKey(info));
        SceneBuilder.Set(zView, "infoButtonContainer", box);

        TutorialSharedAreaView shared = SceneBuilder.NewChild(zView.gameObject, "sharedContainer").AddComponent<TutorialSharedAreaView>();
        eTutorialTemplateType[] templates = Enum.GetValues<eTutorialTemplateType>().Where(t => t != eTutorialTemplateType.NONE).ToArray();
        List<GameObject> visuals = templates.Select(t => SceneBuilder.NewChild(shared.gameObject, "visuals" + t)).ToList();
        SceneBuilder.Set(shared, "allContent", visuals);
        SceneBuilder.Set(shared, "details", templates.Select((t, i) =>
        {
            TutorialSharedDetails details = new TutorialSharedDetails();
            SceneBuilder.Set(details, "visualType", t);
            SceneBuilder.Set(details, "visualsToShow", new List<GameObject> { visuals[i] });
            SceneBuilder.Set(details, "titleTextId", "");
            return details;
        }).ToList());
        SceneBuilder.Set(zView, "sharedContainer", shared);

        List<TutorialAreaView> areas = new List<TutorialAreaView> { SceneBuilder.NewChild(zView.gameObject, "plainTextArea").AddComponent<PlainTextTutorialAreaView>() };
        foreach (eTutorialTemplateType template in templates.Where(t => t != eTutorialTemplateType.PLAIN_TEXT))
        {
            UniqueTutorialAreaView area = SceneBuilder.NewChild(zView.gameObject, "area" + template).AddComponent<UniqueTutorialAreaView>();
            SceneBuilder.Set(area, "visualType", template);
            int steps = template == eTutorialTemplateType.CREATE_HUB ? 2 : 1;
            SceneBuilder.Set(area, "instructionSequences", Enumerable.Range(0, steps).Select(i => SceneBuilder.NewChild(area.gameObject, "instruction" + i).AddComponent<Sequence>()).ToList());
            areas.Add(area);
        }
        foreach (TutorialAreaView area in areas)
        {
            Sequence closing = SceneBuilder.NewChild(area.gameObject, "closingSequence").AddComponent<Sequence>();
            SceneBuilder.Set(SceneBuilder.NewChild(closing.gameObject, "wait").AddComponent<WaitSequenceStep>(), "duration", 0.3f);
            SceneBuilder.Set(area, "closingSequence", closing);
        }
        SceneBuilder.Set(zView, "tutorialAreaView", areas);

        Inputs<TutorialOverlayUserInputRelayer>(zView, new TutorialOverlayDeviceSpecificUserInputs { tutorialInfoButton = info },
            new TutorialOverlaySharedUserInputs { continueButton = Button<GuiSimpleButtonView>(shared.gameObject, "continueButton"), tutorialView = zView });
    }

    private static T Button<T>(GameObject zParent, string zName) where T : Component
    {
        return SceneBuilder.NewChild(zParent, zName).AddComponent<T>();
    }

    private static GuiSimpleButtonView OwnedButton(Component zView, string zOwnerField, string zName)
    {
        GameObject owner = SceneBuilder.NewChild(zView.gameObject, zOwnerField);
        SceneBuilder.Set(zView, zOwnerField, owner);
        return Button<GuiSimpleButtonView>(owner, zName);
    }

    private static AndroidBackButtonView BackKey(GuiAbstractButtonView zButton)
    {
        AndroidBackButtonView back = zButton.gameObject.AddComponent<AndroidBackButtonView>();
        SceneBuilder.Set(back, "button", zButton);
        return back;
    }

    private static T TabMo<T>(object zValue) where T : new()
    {
        T reference = new T();
        SceneBuilder.Set(reference, "mobile", zValue);
        SceneBuilder.Set(reference, "tablet", zValue);
        return reference;
    }

    private static void Inputs<TRelayer>(Component zView, object zDeviceInputs, object zSharedInputs = null) where TRelayer : Component
    {
        TRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<TRelayer>();
        SceneBuilder.Set(relayer, "mobileInputs", zDeviceInputs);
        SceneBuilder.Set(relayer, "tabletInputs", zDeviceInputs);
        if (zSharedInputs != null)
        {
            SceneBuilder.Set(relayer, "sharedInputs", zSharedInputs);
        }
    }
}
