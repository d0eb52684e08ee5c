using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The app's two scenes as the host loads them: the boot scene (localisation set-up and the loading screen, which asks
/// for "App-Master") and App-Master, with every object that a SingletonMonoBehaviour&lt;T&gt;.Instance or
/// FindObjectOfType lookup of the code names, GuiView with its containers and one view of each screen and overlay.
/// </summary>
public static partial class AppMaster
{
    public const float BOOT_DISPLAY_SECONDS = 1.5f;

    private static readonly Type[] sceneObjectTypes =
    {
        typeof(StateManager), typeof(UGCChallengeDataList), typeof(DebugTextureProvider), typeof(ScenarioDataManager),
        typeof(CardTextureProvider), typeof(ConsoleConnectivityDataSingleton), typeof(VersionUtil),
        typeof(AppWorker), typeof(TickWorker), typeof(OneRPCConsoleConnectivityWorker), typeof(SoundWorker),
        typeof(PassPlayWorker), typeof(PermissionsWorker), typeof(SocialShareWorker), typeof(TutorialWorker),
        typeof(WifiConnectivityWorker), typeof(ChatLogWorker), typeof(CameraRollWorker), typeof(PartyGameConnectionWorker),
        typeof(AndroidBackButtonWorker), typeof(TelemetryWorker),
        typeof(UnityWebCamManager), typeof(WebCamImageCapturer), typeof(CameraFeedMaterialManager), typeof(SoundRecorder),
        typeof(DrawingUtil), typeof(PanningUtil), typeof(DrawQuadColourSetter), typeof(WebCamDrawingImage),
        typeof(DrawingSpeedUtil), typeof(BrushSettingUtil), typeof(FlickVariableStorage), typeof(UgcShareImageGenerator),
        typeof(FontInformationProvider), typeof(LocalisationFontProvider), typeof(SoundDataUtil), typeof(SoundCallback),
        typeof(DebugBatteryLevel), typeof(DebugGameDataSaveAndLoad), typeof(DebugUGCStateJSONTool), typeof(DebugTextureTracking),
        typeof(SkipProfileSelfiesHolder), typeof(TouchInputSingleton), typeof(DebugNetworkDiagnostics),
        typeof(EventProcessorSystem), typeof(DebugAppStateSerialiser),
    };

    public static void BuildBootScene()
    {
        GameObject root = new GameObject("Boot");
        root.SetActive(false);
        SceneBuilder.Add<LocalisationSetUp>(root);
        LoadingScreenWorker loading = SceneBuilder.Add<LoadingScreenWorker>(root);
        SceneBuilder.WireAll(root);
        LoadingScreenDisplayData display = new LoadingScreenDisplayData();
        SceneBuilder.Wire(display, loading.gameObject, 0);
        typeof(LoadingScreenDisplayData).GetField("shownDuration", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(display, BOOT_DISPLAY_SECONDS);
        ((List<LoadingScreenDisplayData>)typeof(LoadingScreenWorker).GetField("displays", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loading)).Add(display);
        UnityHost.LoadScene(root);
    }

    public static void BuildAppMaster()
    {
        SceneBuilder.Clear();
        GameObject root = new GameObject("App-Master");
        root.SetActive(false);

        GameObject cameraObject = new GameObject("UICamera");
        cameraObject.transform.SetParent(root.transform, false);
        // NGUI's UI camera is orthographic; a world unit is a screen pixel from the centre (UIRoot's pixel-perfect scale).
        Camera uiCamera = cameraObject.AddComponent<Camera>();
        uiCamera.orthographic = true;
        uiCamera.orthographicSize = Screen.height / 2f;
        // As NGUI sets up its 2D UI camera: it sees what lies a little in front of its plane (flick cards sit at z -5).
        uiCamera.nearClipPlane = -10f;
        cameraObject.AddComponent<UICamera>();

        foreach (Type type in sceneObjectTypes)
        {
            SceneBuilder.Add(type, root);
        }
        SceneBuilder.Add<OneRPCConsoleConnectivityController>(SceneBuilder.Get<OneRPCConsoleConnectivityWorker>().gameObject);
        SceneBuilder.Add<SoundDataManager>(SceneBuilder.Get<SoundWorker>().gameObject);
        SceneBuilder.Add<SoundWorkerPlaybackHelper>(SceneBuilder.Get<SoundWorker>().gameObject);

        GameObject gui = SceneBuilder.Add<GuiView>(root).gameObject;
        SceneBuilder.Add<GuiBackgroundView>(gui);
        GameObject screens = SceneBuilder.Add<GuiScreenViewContainer>(gui).gameObject;
        GameObject overlays = SceneBuilder.Add<GuiOverlayViewContainer>(gui).gameObject;
        foreach (Type type in OneViewEach<GuiScreenView, eGuiScreenType>(v => v.ScreenType))
        {
            SceneBuilder.Add(type, screens);
        }
        foreach (Type type in OneViewEach<GuiOverlayView, eGuiOverlayType>(v => v.OverlayType))
        {
            SceneBuilder.Add(type, overlays);
        }

        BuildIntroSlides(SceneBuilder.Get<IntroSlidesOverlayView>());
        BuildConnectionScenes(root);
        BuildProfileAndPhotoScenes(root);
        BuildPartyRoundScenes(root);
        BuildDrawingScenes(root);
        BuildUgcScenes(root);
        BuildAppScenes(root);
        BuildChatScenes(root);
        BuildPermissionsScenes(root);
        BuildDebugScenes(root);
        SceneBuilder.WireAll(root);
        UnityHost.LoadScene(root);
    }

    // The scene data of each area's views (start/Scenes/AREA.cs), set before the scene's fields are filled.
    static partial void BuildConnectionScenes(GameObject zRoot);
    static partial void BuildProfileAndPhotoScenes(GameObject zRoot);
    static partial void BuildPartyRoundScenes(GameObject zRoot);
    static partial void BuildDrawingScenes(GameObject zRoot);
    static partial void BuildUgcScenes(GameObject zRoot);
    static partial void BuildAppScenes(GameObject zRoot);
    static partial void BuildChatScenes(GameObject zRoot);
    static partial void BuildPermissionsScenes(GameObject zRoot);
    static partial void BuildDebugScenes(GameObject zRoot);

    /// <summary>
    /// The intro slides (IntroSlidesOverlayView): IntroSlidesOverlayScrollView sits with the helper it looks up
    /// (GetComponent) above the GuiScrollView it looks up (GetComponentInChildren), which holds the slides, barriers and the
    /// drag surface "slidesDragArea" (GuiDragScrollView with its required GuiDragScrollRemoteInteractiveElement); the
    /// container and breadcrumb views and the input relayer point at the same helper and scroll views. Slides and barriers: the 3 shown
    /// (IntroSlidesOverlayInputHandler.NUM_INTRO_SLIDES) and one more whose arrival ends the show (helper.ReachedLastSlide,
    /// ReachedLastVisibleSlide); one text and breadcrumb per shown slide. The scroll view lerps at lerpSpeed per second.
    /// </summary>
    private static void BuildIntroSlides(IntroSlidesOverlayView zView)
    {
        const int SHOWN = 3;
        SceneBuilder.ListCounts["IntroSlidesOverlayViewHelper.texts"] = SHOWN;
        SceneBuilder.ListCounts["IntroSlidesOverlayBreadCrumbContainerView.crumbs"] = SHOWN;
        GameObject scrollObject = SceneBuilder.NewChild(zView.gameObject, "scrollView");
        IntroSlidesOverlayViewHelper helper = scrollObject.AddComponent<IntroSlidesOverlayViewHelper>();
        IntroSlidesOverlayScrollView scroll = scrollObject.AddComponent<IntroSlidesOverlayScrollView>();
        SceneBuilder.Set(scroll, "lerpSpeed", 10f);
        GameObject panel = SceneBuilder.NewChild(scrollObject, "slidesPanel");
        GuiScrollView guiScroll = panel.AddComponent<GuiScrollView>();
        SceneBuilder.Set(helper, "slides", Enumerable.Range(0, SHOWN + 1).Select(i => SceneBuilder.NewChild(panel, "slide" + i).AddComponent<IntroSlidesOverlayViewSlide>()).ToList());
        SceneBuilder.Set(helper, "barriers", Enumerable.Range(0, SHOWN + 1).Select(i => SceneBuilder.NewChild(panel, "barrier" + i).AddComponent<IntroSlidesOverlayViewBarrier>()).ToList());
        GameObject drag = SceneBuilder.NewChild(panel, "slidesDragArea");
        drag.AddComponent<GuiDragScrollRemoteInteractiveElement>();
        drag.AddComponent<GuiDragScrollView>();
        Component container = SceneBuilder.NewChild(zView.gameObject, "containerView").AddComponent<IntroSlidesContainerView>();
        Component crumbs = SceneBuilder.NewChild(zView.gameObject, "breadCrumbTransitioningContainer").AddComponent<IntroSlidesOverlayTransitioningBreadcrumbContainerView>();
        foreach (Component user in new[] { container, crumbs })
        {
            SceneBuilder.Set(user, "helper", helper);
            SceneBuilder.Set(user, "scrollView", guiScroll);
        }
        IntroSlidesOverlayUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<IntroSlidesOverlayUserInputRelayer>();
        SceneBuilder.Set(relayer, "sharedInputs", new IntroSlidesOverlaySharedUserInputs { scrollView = scroll });
        SceneBuilder.Set(zView, "containerView", container);
        SceneBuilder.Set(zView, "scrollView", scroll);
        SceneBuilder.Set(zView, "breadCrumbTransitioningContainer", crumbs);
    }

    /// <summary> The view classes for each screen (or overlay) type: where several exist, the one with the most serialized fields. </summary>
    private static IEnumerable<Type> OneViewEach<TView, TKind>(Func<TView, TKind> zKind) where TView : Component
    {
        GameObject probe = new GameObject("probe");
        probe.SetActive(false);
        Dictionary<TKind, Type> chosen = new Dictionary<TKind, Type>();
        foreach (Type type in typeof(TView).Assembly.GetTypes().Where(t => typeof(TView).IsAssignableFrom(t) && !t.IsAbstract).OrderBy(t => t.Name, StringComparer.Ordinal))
        {
            TKind kind = zKind((TView)probe.AddComponent(type));
            if (!chosen.TryGetValue(kind, out Type previous) || SerializedFieldCount(type) > SerializedFieldCount(previous))
            {
                chosen[kind] = type;
            }
        }
        UnityEngine.Object.DestroyImmediate(probe);
        return chosen.Values;
    }

    private static int SerializedFieldCount(Type zType)
    {
        return zType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Count(f => f.IsPublic || f.GetCustomAttribute<SerializeField>() != null);
    }
}
