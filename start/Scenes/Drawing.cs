using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary> The drawing screen, the drawing singletons and the pass-play screens. </summary>
public static partial class AppMaster
{
    static partial void BuildDrawingScenes(GameObject zRoot)
    {
        BuildDrawingScreen(zRoot, SceneBuilder.Get<DrawingScreenView>());
        BuildPassPlayPass(SceneBuilder.Get<PassPlayPassScreenView>());
        BuildPassPlayTakePhoto(SceneBuilder.Get<PassPlayTakePhotoScreenView>());
        // A pass-play turn's drawing time (PassPlayWorker.drawingDuration; its cheat slider allows 10 to 60 s).
        SceneBuilder.Set(SceneBuilder.Get<PassPlayWorker>(), "drawingDuration", PASS_PLAY_DRAWING_SECONDS);
        // The share plug-in answers the object of this name (UnitySendMessage).
        SceneBuilder.Add<SocialSharePluginReceiver>(zRoot);
        BuildShareImageView(SceneBuilder.Add<SocialShareUgcImageView>(zRoot));
    }

    /// <summary>
    /// SocialShareUgcImageView (UgcShareImageGenerator finds it): its camera takes the picture to share
    /// (CaptureImageFromCamera, IMAGE_WIDTH x IMAGE_HEIGHT) of the drawing displays beside it, on white: orthographic,
    /// a pixel a unit; the drawing (3:4) fills the picture's height.
    /// </summary>
    private static void BuildShareImageView(SocialShareUgcImageView zView)
    {
        Camera capture = SceneBuilder.NewChild(zView.gameObject, "cameraForCapture").AddComponent<Camera>();
        capture.orthographic = true;
        capture.orthographicSize = UgcShareImageGenerator.IMAGE_HEIGHT / 2f;
        capture.clearFlags = CameraClearFlags.SolidColor;
        capture.backgroundColor = Color.white;
        SceneBuilder.Set(zView, "cameraForCapture", capture);
        GameObject drawing = SceneBuilder.NewChild(zView.gameObject, "drawingCreationOwner");
        SceneBuilder.Set(zView, "drawingCreationOwner", drawing);
        foreach (string display in new[] { "drawingCreationBaseTextureDisplay", "drawingCreationForegroundTextureDisplay" })
        {
            UITexture texture = SceneBuilder.NewChild(drawing, display).AddComponent<UITexture>();
            texture.SetDimensions(UgcShareImageGenerator.IMAGE_HEIGHT * LAYER_WIDTH / LAYER_HEIGHT, UgcShareImageGenerator.IMAGE_HEIGHT);
            SceneBuilder.Set(zView, display, texture);
        }
    }

    private const int CANVAS_SIZE = 640;
    private const float TOOL_AREA_HEIGHT = 300f;
    private const float PASS_COUNTDOWN_SECONDS = 3f;
    private const float PASS_PLAY_DRAWING_SECONDS = 10f;
    private const int LAYER_WIDTH = 480, LAYER_HEIGHT = 640, UNDO_LEVELS = 3;
    private const float FLICK_CAMERA_Z = -1000f;

    /// <summary>
    /// DrawingScreenView. The canvases (the three sets of DrawingScreenCanvasAreaView, each in its container, which
    /// ManageSets shows one at a time) show one square RenderTexture (WebCamDrawingImage.GetImageFromMaterial crops
    /// the 3:4 picture from the middle of drawingCanvasMaterial's texture, DrawingUtil renders into the canvas's), a
    /// CANVAS_SIZE-pixel widget at the set's centre. Each DrawingView takes touches within its BoxCollider (Awake:
    /// GetComponent&lt;Collider&gt;; LocalTouchPositionWithinCollider), which is the flickable view's canvasCollider
    /// (switched off while the drawing is flicked, when the card's flickCollider is on: the card, a widget, is the
    /// GuiFlickSoundConfirmView's target); the relayer listens to the same DrawingViews and flick views.
    /// The tool area (at the screen's foot, where DrawingView takes no strokes: toolAreaCollider) holds the tool,
    /// colour and size buttons (GetComponentsInChildren), one per value, named after it, the same buttons the relayer
    /// listens to; the undo buttons likewise. DrawQuadColourSetter keeps 3 undo textures of its layers' size;
    /// DebugDrawingTextureUtility (its static instance saves the layer after each stroke) stands in the scene.
    /// </summary>
    private static void BuildDrawingScreen(GameObject zRoot, DrawingScreenView zView)
    {
        RenderTexture canvasTexture = new RenderTexture(CANVAS_SIZE, CANVAS_SIZE, 0, RenderTextureFormat.Default);
        WebCamDrawingImage drawingImage = SceneBuilder.Get<WebCamDrawingImage>();
        SceneBuilder.Set(drawingImage, "drawingImageMaterial", new Material(Shader.Find("Unlit/Texture")));
        SceneBuilder.Set(drawingImage, "drawingCanvasMaterial", new Material(Shader.Find("Unlit/Texture")) { mainTexture = canvasTexture });
        SceneBuilder.Set(SceneBuilder.Get<DrawQuadColourSetter>(), "undoRenderTexCollection", Enumerable.Range(0, UNDO_LEVELS)
            .Select(i => new RenderTexture(LAYER_WIDTH, LAYER_HEIGHT, 0, RenderTextureFormat.Default)).ToList());
        SceneBuilder.Add<DebugDrawingTextureUtility>(zRoot);

        DrawingScreenCanvasAreaView area = SceneBuilder.NewChild(zView.gameObject, "canvasArea").AddComponent<DrawingScreenCanvasAreaView>();
        List<DrawingView> drawingViews = new List<DrawingView>();
        List<GuiFlickSoundConfirmView> flickViews = new List<GuiFlickSoundConfirmView>();
        List<GuiDrawingZoomableImageView> zoomables = new List<GuiDrawingZoomableImageView>();
        Transform flickCamera = SceneBuilder.NewChild(zView.gameObject, "flickCamera").transform;
        flickCamera.localPosition = new Vector3(0f, 0f, FLICK_CAMERA_Z);
        foreach (string setName in new[] { "smallTicketLargePolaroid", "smallPolaroidLargeTicket", "largePolaroidNoTicket" })
        {
            DrawingScreenCanvasAreaView.DrawingScreenCanvasAreaViewSet set = setName == "largePolaroidNoTicket"
                ? new DrawingScreenCanvasAreaView.DrawingScreenFramedCanvasAreaViewSet() : new DrawingScreenCanvasAreaView.DrawingScreenCanvasAreaViewSet();
            GameObject container = SceneBuilder.NewChild(area.gameObject, setName);
            UITexture canvas = SceneBuilder.NewChild(container, "canvas").AddComponent<UITexture>();
            canvas.SetDimensions(CANVAS_SIZE, CANVAS_SIZE);
            canvas.mainTexture = canvasTexture;
            GameObject touchArea = SceneBuilder.NewChild(container, "drawingView");
            BoxCollider collider = touchArea.AddComponent<BoxCollider>();
            collider.size = new Vector3(CANVAS_SIZE, CANVAS_SIZE, 1f);
            DrawingView drawingView = touchArea.AddComponent<DrawingView>();
            FlickableDrawingView flickable = SceneBuilder.NewChild(container, "threeDFlickableView").AddComponent<FlickableDrawingView>();
            // The card floats while flicked (FlickableObjectView.floatingObject, seen from cameraTransform).
            GameObject floating = SceneBuilder.NewChild(flickable.gameObject, "floatingObject");
            SetFloating(flickable, floating.transform, flickCamera);
            GuiFlickSoundConfirmView flick = NewFlickTarget<GuiFlickSoundConfirmView>(floating, CANVAS_SIZE, CANVAS_SIZE);
            BoxCollider cardCollider = flick.GetComponent<BoxCollider>();
            SceneBuilder.Set(flickable, "canvasCollider", collider);
            SceneBuilder.Set(flickable, "flickCollider", cardCollider);
            SceneBuilder.Set(set, "container", container);
            SceneBuilder.Set(set, "canvas", canvas);
            SceneBuilder.Set(set, "drawingView", drawingView);
            SceneBuilder.Set(set, "threeDFlickableView", flickable);
            // The set's zoomable canvas (pan and zoom: interactive with the PAN tool only) also holds its zoomBgAffector
            // (GetComponent<GuiWidgetZoomableImageView>), so that takes no touches while drawing or flicking.
            GameObject zoomable = SceneBuilder.NewChild(container, "zoomableCanvas");
            GuiDrawingZoomableImageView zoomableCanvas = zoomable.AddComponent<GuiDrawingZoomableImageView>();
            SceneBuilder.Set(zoomableCanvas, "uiTexture", canvas);
            SceneBuilder.Set(zoomableCanvas, "uiWidget", canvas);
            GuiZoomingBackgroundAffectorView zoomBgAffector = zoomable.AddComponent<GuiZoomingBackgroundAffectorView>();
            SceneBuilder.Set(zoomBgAffector, "target", canvas);
            SceneBuilder.Set(set, "zoomableCanvas", zoomableCanvas);
            SceneBuilder.Set(set, "zoomBgAffector", zoomBgAffector);
            zoomables.Add(zoomableCanvas);
            SceneBuilder.Wire(set, container, 1);
            SceneBuilder.Set(area, setName, set);
            drawingViews.Add(drawingView);
            flickViews.Add(flick);
        }

        DrawingScreenToolAreaView tools = SceneBuilder.NewChild(zView.gameObject, "toolArea").AddComponent<DrawingScreenToolAreaView>();
        BoxCollider toolsCollider = tools.gameObject.AddComponent<BoxCollider>();
        toolsCollider.center = new Vector3(0f, TOOL_AREA_HEIGHT / 2f - Screen.height / 2f, 0f);
        toolsCollider.size = new Vector3(Screen.width, TOOL_AREA_HEIGHT, 1f);
        drawingViews.ForEach(v => SceneBuilder.Set(v, "toolAreaCollider", toolsCollider));
        List<DrawingToolTypeButton> toolButtons = new[] { eDrawingToolType.BRUSH, eDrawingToolType.SPRAY, eDrawingToolType.ERASER, eDrawingToolType.PAN }
            .Select(t => NewValueButton<DrawingToolTypeButton>(tools.gameObject, "toolType", t)).ToList();
        List<DrawingColourButton> colourButtons = Enum.GetValues(typeof(eDrawingColour)).Cast<eDrawingColour>().Where(c => c != eDrawingColour.NONE)
            .Select(c => NewValueButton<DrawingColourButton>(tools.gameObject, "colour", c)).ToList();
        GameObject sizes = SceneBuilder.NewChild(tools.gameObject, "sizeSelection");
        sizes.AddComponent<DrawingScreenSizeSelectionView>();
        List<DrawingToolSizeButton> sizeButtons = Enum.GetValues(typeof(eDrawingToolSize)).Cast<eDrawingToolSize>()
            .Select(z => NewValueButton<DrawingToolSizeButton>(sizes, "toolSize", z)).ToList();
        DrawingScreenUndoButtonView undo = SceneBuilder.NewChild(tools.gameObject, "undoButton").AddComponent<DrawingScreenUndoButtonView>();
        GuiSimpleButtonView undoFail = SceneBuilder.NewChild(tools.gameObject, "undoFailButton").AddComponent<GuiSimpleButtonView>();
        SceneBuilder.Set(tools, "undoButton", undo);
        SceneBuilder.Set(tools, "undoFailButton", undoFail);

        DrawingScreenUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<DrawingScreenUserInputRelayer>();
        foreach (string inputs in new[] { "tabletInputs", "mobileInputs" })
        {
            DrawingScreenDeviceSpecificUserInputs buttons = new DrawingScreenDeviceSpecificUserInputs
            {
                undoButton = undo, undoFailButton = undoFail, colourButtons = colourButtons, toolSizeButtons = sizeButtons, toolButtons = toolButtons,
            };
            SceneBuilder.Wire(buttons, tools.gameObject, 1);
            SceneBuilder.Set(relayer, inputs, buttons);
        }
        DrawingScreenZoomIndicatorView zoomIndicator = SceneBuilder.NewChild(zView.gameObject, "zoomIndicatorView").AddComponent<DrawingScreenZoomIndicatorView>();
        // The zoom indicator follows the zoomable canvas of the set the screen shows (BeforeFirstRefresh: by intent).
        SceneBuilder.Set(zoomIndicator, "partyGameDrawingZoomableContainer", zoomables[0]);
        SceneBuilder.Set(zoomIndicator, "ugcZoomableContainer", zoomables[1]);
        SceneBuilder.Set(zoomIndicator, "partyGameDrawingNoTicketZoomableContainer", zoomables[2]);
        DrawingScreenSharedUserInputs shared = new DrawingScreenSharedUserInputs { drawingTouchCanvases = drawingViews, flickConfirmView = flickViews, zoomIndicatorViews = zoomIndicator };
        SceneBuilder.Wire(shared, zView.gameObject, 1);
        SceneBuilder.Set(relayer, "sharedInputs", shared);
        // The children the view finds (PrepareForDeviceType: EnsureChildFound) are these.
        SceneBuilder.Set(zView, "toolArea", tools);
        SceneBuilder.Set(zView, "canvasArea", area);
        SceneBuilder.Set(zView, "drawingView", drawingViews[0]);
        SceneBuilder.Set(zView, "zoomIndicatorView", zoomIndicator);
    }

    /// <summary> A button that stands for one value (a tool, colour or size), named after it. </summary>
    private static TButton NewValueButton<TButton>(GameObject zParent, string zField, object zValue) where TButton : Component
    {
        TButton button = SceneBuilder.NewChild(zParent, zValue.ToString()).AddComponent<TButton>();
        SceneBuilder.Set(button, zField, zValue);
        return button;
    }

    /// <summary>
    /// PassPlayPassScreenView.configs: one per ePassPlayPassScreenState (ActivateWantedState finds the state's), each
    /// showing its own object; the start/continue button in each, the finish button once there is a drawing. The finish
    /// button is one object (PassPlayPassScreenView.Awake takes its GuiSimpleButtonView with GetComponent; the relayer
    /// listens to the same button) filling while held (a drag holds it) for fillDuration.
    /// </summary>
    private static void BuildPassPlayPass(PassPlayPassScreenView zView)
    {
        List<PassPlayPassScreenStateConfig> configs = new List<PassPlayPassScreenStateConfig>();
        foreach (ePassPlayPassScreenState state in Enum.GetValues(typeof(ePassPlayPassScreenState)))
        {
            configs.Add(new PassPlayPassScreenStateConfig
            {
                state = state, shouldHaveContinueButton = true,
                shouldHaveFinishButton = state != ePassPlayPassScreenState.START_GAME && state != ePassPlayPassScreenState.FIRST_DRAW,
                screenType = SceneBuilder.NewChild(zView.gameObject, state.ToString()),
            });
        }
        SceneBuilder.Set(zView, "configs", configs);
        GameObject finish = SceneBuilder.NewChild(zView.gameObject, "finishButton");
        GuiSimpleButtonView holdButton = finish.AddComponent<GuiSimpleButtonView>();
        PassPlayPassSpriteFillButtonView fill = finish.AddComponent<PassPlayPassSpriteFillButtonView>();
        SceneBuilder.Set(fill, "button", holdButton);
        SceneBuilder.Set(fill, "fillDuration", 0.1f);
        SceneBuilder.Set(zView, "finishButton", TabMo(new PassPlayPassSpriteFillButtonViewTabMo(), fill));
        PassPlayPassScreenUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<PassPlayPassScreenUserInputRelayer>();
        foreach (string inputs in new[] { "tabletInputs", "mobileInputs" })
        {
            PassPlayPassScreenDeviceSpecificUserInputs buttons = new PassPlayPassScreenDeviceSpecificUserInputs { finishButton = fill };
            SceneBuilder.Wire(buttons, relayer.gameObject, 1);
            SceneBuilder.Set(relayer, inputs, buttons);
        }
        // The relayer hears the timers that the view runs.
        PassPlayPassScreenSharedUserInputs timers = new PassPlayPassScreenSharedUserInputs
        {
            timedPassView = SceneBuilder.NewChild(zView.gameObject, "timedPassView").AddComponent<PassPlayPassTimedPassView>(),
            timedDrawingPassView = SceneBuilder.NewChild(zView.gameObject, "timedDrawingView").AddComponent<PassPlayPassTimedStartDrawingView>(),
        };
        SceneBuilder.Set(relayer, "sharedInputs", timers);
        SceneBuilder.Set(zView, "timedPassView", timers.timedPassView);
        SceneBuilder.Set(zView, "timedDrawingView", timers.timedDrawingPassView);
        // Each timer fills over its countdown (PassPlayPassTimedBaseView.timerFillSequence), then hands on by itself.
        foreach (PassPlayPassTimedBaseView timer in new PassPlayPassTimedBaseView[] { timers.timedPassView, timers.timedDrawingPassView })
        {
            GameObject sequence = SceneBuilder.NewChild(timer.gameObject, "timerFillSequence");
            SceneBuilder.Set(SceneBuilder.NewChild(sequence, "countdown").AddComponent<WaitSequenceStep>(), "duration", PASS_COUNTDOWN_SECONDS);
            SceneBuilder.Set(timer, "timerFillSequence", TabMo(new SequenceTabMo(), sequence.AddComponent<Sequence>()));
        }
    }

    /// <summary>
    /// PassPlayTakePhotoScreenView: the capture area's capture button (allowed while the camera runs) and the confirm
    /// button are the relayer's; the view's feedSequence hides the confirm button until a photo is taken, its
    /// confirmationSequence shows it.
    /// </summary>
    private static void BuildPassPlayTakePhoto(PassPlayTakePhotoScreenView zView)
    {
        PassPlayTakePhotoScreenCaptureAreaView area = SceneBuilder.NewChild(zView.gameObject, "captureAreaView").AddComponent<PassPlayTakePhotoScreenCaptureAreaView>();
        GuiSimpleButtonView capture = SceneBuilder.NewChild(area.gameObject, "captureButton").AddComponent<GuiSimpleButtonView>();
        SceneBuilder.Set(area, "captureButton", capture);
        SceneBuilder.Set(zView, "captureAreaView", area);
        GuiSimpleButtonView confirm = SceneBuilder.NewChild(zView.gameObject, "confirmPicButton").AddComponent<GuiSimpleButtonView>();
        SceneBuilder.Set(zView, "feedSequence", TabMo(new SequenceTabMo(), EnableSequence(zView.gameObject, "feedSequence", confirm.gameObject, false)));
        SceneBuilder.Set(zView, "confirmationSequence", TabMo(new SequenceTabMo(), EnableSequence(zView.gameObject, "confirmationSequence", confirm.gameObject, true)));
        PassPlayTakePhotoScreenUserInputRelayer relayer = SceneBuilder.NewChild(zView.gameObject, "userInputRelayer").AddComponent<PassPlayTakePhotoScreenUserInputRelayer>();
        foreach (string inputs in new[] { "tabletInputs", "mobileInputs" })
        {
            PassPlayTakePhotoScreenDeviceSpecificUserInputs buttons = new PassPlayTakePhotoScreenDeviceSpecificUserInputs { captureButton = capture, confirmPicButton = confirm };
            SceneBuilder.Wire(buttons, relayer.gameObject, 1);
            SceneBuilder.Set(relayer, inputs, buttons);
        }
    }

    /// <summary> A view reference that is the same object on phones and tablets. </summary>
    private static TTabMo TabMo<TTabMo, T>(TTabMo zTabMo, T zValue)
    {
        SceneBuilder.Set(zTabMo, "mobile", zValue);
        SceneBuilder.Set(zTabMo, "tablet", zValue);
        return zTabMo;
    }
}
