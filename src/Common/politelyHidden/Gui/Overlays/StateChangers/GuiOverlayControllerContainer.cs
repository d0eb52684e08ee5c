/// <summary>
/// Creates one controller per overlay kind on construction and hands each out through a read-only
/// property, so callers share a single instance per overlay. The framerate, intro-slides, options,
/// small-camera and tutorial controllers keep no fields and look up their overlay state on each
/// call, so a shared instance stays usable as overlays open and close.
/// </summary>
public class GuiOverlayControllerContainer
{
    private SmallCameraOverlayController smallCameraOverlayController;
    private FramerateDisplayOverlayController framerateDisplayController;
    private BatteryDisplayOverlayController batteryDisplayController;
    private ChatLogOverlayController chatLogController;
    private OptionsOverlayController optionsController;
    private IntroSlidesOverlayController introSlidesController;
	private TutorialOverlayController tutorialOverlayController;

	/// <summary>
	/// All controllers are built eagerly here and the fields are never reassigned, so each property
	/// returns the same object for the container's whole life.
	/// </summary>
	public GuiOverlayControllerContainer()
    {
        smallCameraOverlayController = new SmallCameraOverlayController();
        framerateDisplayController = new FramerateDisplayOverlayController();
        batteryDisplayController = new BatteryDisplayOverlayController();
        chatLogController = new ChatLogOverlayController();
        optionsController = new OptionsOverlayController();
        introSlidesController = new IntroSlidesOverlayController();
		tutorialOverlayController = new TutorialOverlayController();
    }

    public SmallCameraOverlayController SmallCameraController
    {
        get { return smallCameraOverlayController; }
    }

    public FramerateDisplayOverlayController FramerateDisplayController
    {
        get { return framerateDisplayController; }
    }

    public BatteryDisplayOverlayController BatteryDisplayController
    {
        get { return batteryDisplayController; }
    }

    public ChatLogOverlayController ChatLogController
    {
        get { return chatLogController; }
    }

    public OptionsOverlayController OptionsController
    {
        get { return optionsController; }
    }

    public IntroSlidesOverlayController IntroSlidesController
    {
        get { return introSlidesController; }
    }

	public TutorialOverlayController TutorialOverlayController
	{
		get { return tutorialOverlayController; }
	}
}
