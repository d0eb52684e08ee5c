using UnityEngine;

/// <summary> The profile screens (card, portrait, name, confirm) and the photo screens. </summary>
public static partial class AppMaster
{
    static partial void BuildProfileAndPhotoScenes(GameObject zRoot)
    {
        BuildCardEntry(SceneBuilder.Get<CardEntryScreenView>());
        BuildNameEntry(SceneBuilder.Get<NameEntryScreenView>());
        BuildProfileCrumbs(SceneBuilder.Get<ProfileEntryCrumbsOverlayView>());
        BuildConfirmProfile(SceneBuilder.Get<ConfirmProfileScreenView>());
    }

    private const int PROFILE_CARD_WIDTH = 480, PROFILE_CARD_HEIGHT = 640;
    private const float PROFILE_CARD_CAMERA_Z = -1000f;

    /// <summary>
    /// ConfirmProfileScreenView: the profile card (FlickablePlayerProfileCardView) holds the flick view it finds among its
    /// children (GetComponentInChildren) on its floatingObject, a card-sized widget that is its own target; the card floats (floatingObject) as seen from cameraTransform with its collider (the flick's TargetWidget), which the
    /// relayer listens to (sharedInputs.flickableCard).
    /// </summary>
    private static void BuildConfirmProfile(ConfirmProfileScreenView zView)
    {
        FlickablePlayerProfileCardView card = SceneBuilder.NewChild(zView.gameObject, "flickableProfileCard").AddComponent<FlickablePlayerProfileCardView>();
        SceneBuilder.Set(zView, "flickableProfileCard", card);
        GameObject floating = SceneBuilder.NewChild(card.gameObject, "floatingObject");
        SceneBuilder.Set(card, "floatingObject", floating.transform);
        GameObject camera = SceneBuilder.NewChild(zView.gameObject, "cameraTransform");
        camera.transform.localPosition = new Vector3(0f, 0f, PROFILE_CARD_CAMERA_Z);
        SceneBuilder.Set(card, "cameraTransform", camera.transform);
        GameObject flickObject = SceneBuilder.NewChild(floating, "flickConfirmView");
        flickObject.AddComponent<UITexture>().SetDimensions(PROFILE_CARD_WIDTH, PROFILE_CARD_HEIGHT);
        flickObject.AddComponent<BoxCollider>().size = new Vector3(PROFILE_CARD_WIDTH, PROFILE_CARD_HEIGHT, 1f);
        GuiFlickSoundConfirmView flick = flickObject.AddComponent<GuiFlickSoundConfirmView>();
        SceneBuilder.Set(flick, "target", flickObject);
        ConfirmProfileScreenUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<ConfirmProfileScreenUserInputRelayer>();
        SceneBuilder.Set(relayer, "sharedInputs", new ConfirmProfileScreenSharedUserInputs { flickableCard = flick });
    }

    /// <summary>
    /// NameEntryScreenView finds its nameInputField among its children (EnsureChildFound): the same field the relayer
    /// listens to (sharedInputs.nameInputField).
    /// </summary>
    private static void BuildNameEntry(NameEntryScreenView zView)
    {
        GuiInputFieldView field = SceneBuilder.NewChild(zView.gameObject, "nameInputField").AddComponent<GuiInputFieldView>();
        SceneBuilder.Set(zView, "nameInputField", field);
        NameEntryScreenUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<NameEntryScreenUserInputRelayer>();
        SceneBuilder.Set(relayer, "sharedInputs", new NameEntryScreenSharedUserInputs { nameInputField = field });
    }

    /// <summary>
    /// The crumbs overlay shows the stages (ProfileEntryBreadCrumbArrayView). Its relayer's ProfileFlowButtonArrayView is
    /// refreshed by nothing (its RefreshView, which would set the buttons' states, has no caller), so it stays switched off.
    /// </summary>
    private static void BuildProfileCrumbs(ProfileEntryCrumbsOverlayView zView)
    {
        ProfileEntryCrumbsOverlayUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<ProfileEntryCrumbsOverlayUserInputRelayer>();
        ProfileFlowButtonArrayView buttons = SceneBuilder.NewChild(relayer.gameObject, "profileButtons").AddComponent<ProfileFlowButtonArrayView>();
        buttons.gameObject.SetActive(false);
        ProfileEntryCrumbsOverlayDeviceSpecificUserInputs inputs = new ProfileEntryCrumbsOverlayDeviceSpecificUserInputs { profileButtons = buttons };
        SceneBuilder.Set(relayer, "mobileInputs", inputs);
        SceneBuilder.Set(relayer, "tabletInputs", inputs);
    }

    /// <summary>
    /// CardEntryScreenView looks up the GuiScrollingBackgroundAffectorView on its scrollView (GetComponent) and keeps the
    /// scroll bar in place with a scrollBarPositioner (GuiScrollBarPositioner; the cards scroll sideways: horizontal).
    /// </summary>
    private static void BuildCardEntry(CardEntryScreenView zView)
    {
        UIScrollView scrollView = SceneBuilder.NewChild(zView.gameObject, "scrollView").AddComponent<UIScrollView>();
        scrollView.gameObject.AddComponent<GuiScrollingBackgroundAffectorView>();
        SceneBuilder.Set(zView, "scrollView", scrollView);
        SceneBuilder.Set(zView, "scrollBarPositioner", SceneBuilder.NewChild(zView.gameObject, "scrollBarPositioner").AddComponent<HorizontalScrollBarPositioner>());
    }
}
