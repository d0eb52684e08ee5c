using System.Collections.Generic;
using UnityEngine;

/// <summary> The profile screens (card, portrait, name, confirm) and the photo screens. </summary>
public static partial class AppMaster
{
    static partial void BuildProfileAndPhotoScenes(GameObject zRoot)
    {
        // The calls below fill views that SceneBuilder.Get already holds; only the camera feed and
        // the plug-in receiver are added fresh to zRoot.
        BuildCardEntry(SceneBuilder.Get<CardEntryScreenView>());
        BuildNameEntry(SceneBuilder.Get<NameEntryScreenView>());
        BuildProfileCrumbs(SceneBuilder.Get<ProfileEntryCrumbsOverlayView>());
        BuildConfirmProfile(SceneBuilder.Get<ConfirmProfileScreenView>());
        BuildTakePhoto(SceneBuilder.Get<TakePhotoScreenView>());
        BuildCameraFeed(zRoot);
        // The camera-roll plug-in answers the object of this name (UnitySendMessage).
        SceneBuilder.Add<CameraRollPluginReceiver>(zRoot);
        QuickDrawPhotoScreenView quickDraw = SceneBuilder.Get<QuickDrawPhotoScreenView>();
        QuickDrawPhotoScreenUserInputRelayer quickDrawRelayer = SceneBuilder.NewChild(quickDraw.gameObject, "userInputRelayer").AddComponent<QuickDrawPhotoScreenUserInputRelayer>();
        // The string is both the child's name and the field Set fills, so it must match this
        // view's field; the quick-draw view's is "mainAreaFeedView", and the mimic view's below is
        // "mainFeedAreaView".
        GuiSimpleButtonView capture = BuildPhotoScreen<QuickDrawPhotoScreenMainFeedAreaView, QuickDrawPhotoScreenBottomPanelView, GuiFlickQuickDrawTakePhotoPolaroidScreenView>(quickDraw, "mainAreaFeedView", out GuiFlickQuickDrawTakePhotoPolaroidScreenView quickDrawFlick);
        // The relayer is created first but gets its inputs only now, because the capture button
        // and flick view come back from BuildPhotoScreen.
        SetRelayerInputs(quickDrawRelayer, new QuickDrawPhotoScreenDeviceSpecificUserInputs { captureButton = capture }, new QuickDrawPhotoScreenSharedUserInputs { flickConfirmView = quickDrawFlick });
        MimicPhotoScreenView mimic = SceneBuilder.Get<MimicPhotoScreenView>();
        MimicPhotoScreenUserInputRelayer mimicRelayer = SceneBuilder.NewChild(mimic.gameObject, "userInputRelayer").AddComponent<MimicPhotoScreenUserInputRelayer>();
        // The capture variable is reused here; the quick-draw relayer has already taken its own
        // button.
        capture = BuildPhotoScreen<MimicPhotoScreenMainFeedAreaView, MimicPhotoScreenBottomPanelView, GuiFlickMimicPhotoScreenView>(mimic, "mainFeedAreaView", out GuiFlickMimicPhotoScreenView mimicFlick);
        SetRelayerInputs(mimicRelayer, new MimicPhotoScreenDeviceSpecificUserInputs { captureButton = capture }, new MimicPhotoScreenSharedUserInputs { flickConfirmView = mimicFlick });
    }

    /// <summary>
    /// 480 x 640 is 3:4, the same as FEED_WIDTH x FEED_HEIGHT and the profile card, so a photo
    /// fills the polaroid without stretching.
    /// </summary>
    private const int POLAROID_WIDTH = 480, POLAROID_HEIGHT = 640;

    /// <summary>
    /// QUICK_DRAW_PHOTO and MIMIC_PHOTO (the view finds its main feed area and bottom panel among its children:
    /// EnsureChildFound). The bottom panel's captureButton is the one the relayer listens to; the main feed area's
    /// flickablePolaroid floats (floatingObject, seen from cameraTransform) the flick view it finds among its children, a
    /// polaroid-sized widget with its collider that is its own target and the relayer's flickConfirmView: flicked up, it
    /// sends the photo once one is taken.
    /// </summary>
    private static GuiSimpleButtonView BuildPhotoScreen<TArea, TPanel, TFlick>(GuiScreenView zView, string zAreaField, out TFlick zFlick)
        where TArea : AbstractPhotoScreenFlickableMainFeedView where TPanel : MonoBehaviour where TFlick : GuiFlickSoundConfirmView
    {
        TPanel panel = SceneBuilder.NewChild(zView.gameObject, "bottomPanelView").AddComponent<TPanel>();
        SceneBuilder.Set(zView, "bottomPanelView", panel);
        GuiSimpleButtonView capture = SceneBuilder.NewChild(panel.gameObject, "captureButton").AddComponent<GuiSimpleButtonView>();
        SceneBuilder.Set(panel, "captureButton", capture);
        TArea area = SceneBuilder.NewChild(zView.gameObject, zAreaField).AddComponent<TArea>();
        SceneBuilder.Set(zView, zAreaField, area);
        FlickablePolaroidView polaroid = SceneBuilder.NewChild(area.gameObject, "flickablePolaroid").AddComponent<FlickablePolaroidView>();
        SceneBuilder.Set(area, "flickablePolaroid", polaroid);
        // The cameraTransform goes under the screen (zView), not under the polaroid, so moving the
        // polaroid does not move its camera.
        zFlick = BuildFloatingFlick<TFlick>(zView.gameObject, polaroid, POLAROID_WIDTH, POLAROID_HEIGHT);
        return capture;
    }

    /// <summary>
    /// A flickable view (card or polaroid) floats its floatingObject, seen from the screen's cameraTransform: a zWidth x
    /// zHeight widget with its collider, the flick view that is its own target.
    /// </summary>
    private static TFlick BuildFloatingFlick<TFlick>(GameObject zScreen, Component zFlickable, int zWidth, int zHeight) where TFlick : GuiFlickSoundConfirmView
    {
        GameObject floating = SceneBuilder.NewChild(zFlickable.gameObject, "floatingObject");
        SceneBuilder.Set(zFlickable, "floatingObject", floating.transform);
        // Each call adds its own cameraTransform child to the screen, one per flickable.
        GameObject camera = SceneBuilder.NewChild(zScreen, "cameraTransform");
        // The photo screens use the profile card's camera depth as well, so changing
        // PROFILE_CARD_CAMERA_Z moves both.
        camera.transform.localPosition = new Vector3(0f, 0f, PROFILE_CARD_CAMERA_Z);
        SceneBuilder.Set(zFlickable, "cameraTransform", camera.transform);
        return NewFlickTarget<TFlick>(floating, zWidth, zHeight);
    }

    /// <summary>
    /// TAKE_PHOTO (the view finds its capture area among its children: EnsureChildFound): the capture area's
    /// confirmationOwner holds the relayer's confirmPicButton (its confirmButton); the area's drawingFeedSequence hides
    /// the owner until a photo is taken or picked, its drawingConfirmationSequence shows it.
    /// </summary>
    private static void BuildTakePhoto(TakePhotoScreenView zView)
    {
        TakePhotoScreenCaptureAreaView area = SceneBuilder.NewChild(zView.gameObject, "captureAreaView").AddComponent<TakePhotoScreenCaptureAreaView>();
        SceneBuilder.Set(zView, "captureAreaView", area);
        ConfirmationOwnerView owner = SceneBuilder.NewChild(area.gameObject, "confirmationOwner").AddComponent<ConfirmationOwnerView>();
        SceneBuilder.Set(area, "confirmationOwner", owner);
        GuiSimpleButtonView confirm = SceneBuilder.NewChild(owner.gameObject, "confirmPicButton").AddComponent<GuiSimpleButtonView>();
        SceneBuilder.Set(owner, "confirmButton", confirm);
        // Both sequences switch the same owner object: false hides it while the feed is drawn,
        // true shows it for confirmation.
        SceneBuilder.Set(area, "drawingFeedSequence", EnableSequence(area.gameObject, "drawingFeedSequence", owner.gameObject, false));
        SceneBuilder.Set(area, "drawingConfirmationSequence", EnableSequence(area.gameObject, "drawingConfirmationSequence", owner.gameObject, true));
        TakePhotoScreenUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<TakePhotoScreenUserInputRelayer>();
        // This screen has no shared inputs, so the relayer's sharedInputs is set to null.
        SetRelayerInputs(relayer, new TakePhotoScreenDeviceSpecificUserInputs { confirmPicButton = confirm }, null);
    }

    /// <summary> A relayer's inputs, the same on phones and tablets; the rest of them filled as the scene would. </summary>
    private static void SetRelayerInputs(Component zRelayer, object zDeviceInputs, object zSharedInputs)
    {
        // The inputs are wired before they are stored.
        SceneBuilder.Wire(zDeviceInputs, zRelayer.gameObject, 1);
        // One object serves as both the phone and the tablet inputs, so wiring it once covers
        // both, and a change to one shows in the other.
        SceneBuilder.Set(zRelayer, "mobileInputs", zDeviceInputs);
        SceneBuilder.Set(zRelayer, "tabletInputs", zDeviceInputs);
        SceneBuilder.Set(zRelayer, "sharedInputs", zSharedInputs);
    }

    private const int FEED_WIDTH = 480, FEED_HEIGHT = 640;
    private const float CAMERA_SHUTDOWN_SECONDS = 30f;

    /// <summary>
    /// The camera feed. CameraFeedView (Update) turns the phone camera on and off as CameraState says and puts the
    /// WebCamTexture on CameraFeedMaterialManager's materials (one, for NONE, the only eCameraEffect), whose feed UVs crop it
    /// to the 3:4 of the photos (FOUR_THREE_ASPECT); its mainFeedDisplayView shows that material on a FEED_WIDTH x FEED_HEIGHT
    /// widget, which the feed camera beside it renders every frame into WebCamImageCapturer's cameraFeedRenTex, where
    /// photos are read (CaptureImage). A camera that may shut down (SMALL_CAMERA) stays on for cameraShutdownTimeLimit
    /// seconds after the last touch of it.
    /// </summary>
    private static void BuildCameraFeed(GameObject zRoot)
    {
        SceneBuilder.Set(SceneBuilder.Get<UnityWebCamManager>(), "cameraShutdownTimeLimit", CAMERA_SHUTDOWN_SECONDS);
        SceneBuilder.Set(SceneBuilder.Get<CameraFeedMaterialManager>(), "materialReferences", new List<CameraFeedMaterialManager.MaterialReference>
        {
            new CameraFeedMaterialManager.MaterialReference { effect = eCameraEffect.NONE, material = new Material(Shader.Find("Unlit/Texture")), feedUsage = eCameraFXFeedUsage.FOUR_THREE_ASPECT },
        });
        // The feed view is added to zRoot itself, beside the plug-in receiver, not under any
        // screen.
        CameraFeedView feed = SceneBuilder.Add<CameraFeedView>(zRoot);
        CameraFeedDisplayView display = SceneBuilder.NewChild(feed.gameObject, "mainFeedDisplayView").AddComponent<CameraFeedDisplayView>();
        SceneBuilder.Set(feed, "mainFeedDisplayView", display);
        UITexture feedWidget = SceneBuilder.NewChild(display.gameObject, "feedTexture").AddComponent<UITexture>();
        // The widget is the same size as the render texture, so with the camera below, one widget
        // unit lands on one texel.
        feedWidget.SetDimensions(FEED_WIDTH, FEED_HEIGHT);
        SceneBuilder.Set(display, "uiTextures", new[] { feedWidget });
        // A depth of 0 gives no depth buffer. Only one flat widget is drawn here.
        RenderTexture feedTarget = new RenderTexture(FEED_WIDTH, FEED_HEIGHT, 0, RenderTextureFormat.Default);
        // WebCamImageCapturer reads photos from this same texture, which the feed camera draws
        // into (targetTexture below); both must keep the same instance.
        SceneBuilder.Set(SceneBuilder.Get<WebCamImageCapturer>(), "cameraFeedRenTex", feedTarget);
        Camera feedCamera = SceneBuilder.NewChild(display.gameObject, "feedCamera").AddComponent<Camera>();
        feedCamera.orthographic = true;
        // The camera sits halfway between its clip planes, behind the widget at local z 0. With
        // Unity's default 0.3 and 1000 planes, that is z = -500.15, so the widget lies well inside
        // the clip range.
        feedCamera.transform.localPosition = Vector3.back * ((feedCamera.nearClipPlane + feedCamera.farClipPlane) / 2f);
        // Half of 640 is 320, so the camera sees exactly 640 units from top to bottom. On the 3:4
        // target that is 480 across, which is exactly the widget.
        feedCamera.orthographicSize = FEED_HEIGHT / 2f;
        // Wherever the widget leaves a gap, the captured texture is black rather than holding what
        // was drawn before.
        feedCamera.clearFlags = CameraClearFlags.SolidColor;
        feedCamera.backgroundColor = Color.black;
        feedCamera.targetTexture = feedTarget;
        BuildCameraEffectsPanel(SceneBuilder.Get<CameraEffectsPanelOverlayView>());
    }

    /// <summary>
    /// CAMERA_EFFECTS_PANEL: one button area, with a button for each eCameraEffect (desiredEffectButtons), that the panel,
    /// its scrolling list (which scrolls to the current effect's button) and the relayer (effectButtons) share.
    /// </summary>
    private static void BuildCameraEffectsPanel(CameraEffectsPanelOverlayView zView)
    {
        CameraEffectsPanelOverlayScrollingListView list = SceneBuilder.NewChild(zView.gameObject, "scrollingList").AddComponent<CameraEffectsPanelOverlayScrollingListView>();
        CameraEffectsPanelOverlayButtonAreaView area = SceneBuilder.NewChild(list.gameObject, "buttonArea").AddComponent<CameraEffectsPanelOverlayButtonAreaView>();
        // The list holds every eCameraEffect value, ordered by underlying value, although
        // materialReferences above gives a material only for NONE.
        SceneBuilder.Set(area, "desiredEffectButtons", new List<eCameraEffect>(System.Enum.GetValues<eCameraEffect>()));
        // The list and the panel each get their own TabMo call, but both are built on the same
        // button area.
        SceneBuilder.Set(list, "buttonAreaView", TabMo<CameraEffectsPanelOverlayButtonAreaViewTabMo>(area));
        SceneBuilder.Set(zView, "scrollingList", list);
        SceneBuilder.Set(zView, "buttonArea", TabMo<CameraEffectsPanelOverlayButtonAreaViewTabMo>(area));
        Inputs<CameraEffectsPanelOverlayUserInputRelayer>(zView, new CameraEffectsPanelOverlayDeviceSpecificUserInputs { effectButtons = area });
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
        // The card uses the same 480 x 640 size and camera depth as the polaroids.
        GuiFlickSoundConfirmView flick = BuildFloatingFlick<GuiFlickSoundConfirmView>(zView.gameObject, card, PROFILE_CARD_WIDTH, PROFILE_CARD_HEIGHT);
        ConfirmProfileScreenUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<ConfirmProfileScreenUserInputRelayer>();
        // Only sharedInputs is set on this relayer; its phone and tablet inputs are left as they
        // are.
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
        // The buttons start switched off, and nothing in this file turns them back on.
        buttons.gameObject.SetActive(false);
        ProfileEntryCrumbsOverlayDeviceSpecificUserInputs inputs = new ProfileEntryCrumbsOverlayDeviceSpecificUserInputs { profileButtons = buttons };
        // As in SetRelayerInputs, one object is shared by phones and tablets; sharedInputs is not
        // set here.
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
        // The affector goes on the scroll view's own object, not a child, because
        // CardEntryScreenView finds it with GetComponent on scrollView.
        scrollView.gameObject.AddComponent<GuiScrollingBackgroundAffectorView>();
        SceneBuilder.Set(zView, "scrollView", scrollView);
        // The horizontal positioner matches cards that scroll sideways; a vertical one would place
        // the bar on the wrong axis.
        SceneBuilder.Set(zView, "scrollBarPositioner", SceneBuilder.NewChild(zView.gameObject, "scrollBarPositioner").AddComponent<HorizontalScrollBarPositioner>());
    }
}
