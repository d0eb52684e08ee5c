/// <summary>
/// Routes overlay requests: it opens, closes, force-starts and marks transitions on the overlay
/// system itself, and it passes per-overlay requests down to one child processor per overlay. After
/// each open, close or transition-complete request it rechecks the camera settings, but not after a
/// forced initialise. The child processors share this processor's system interface, which it hands
/// on when its own reference is set.
/// </summary>
public class GuiOverlayRequestProcessor : RequestProcessor
{
    /// <summary>
    /// Each child is created once with this instance and keeps handling one overlay's requests for
    /// as long as the parent lives.
    /// </summary>
    private FramerateDisplayOverlayRequestProcessor framerateDisplayOverlayRequestProcessor =  new FramerateDisplayOverlayRequestProcessor();
    private BatteryDisplayOverlayRequestProcessor batteryDisplayOverlayRequestProcessor =  new BatteryDisplayOverlayRequestProcessor();
    private SmallCameraOverlayRequestProcessor smallCameraOverlayRequestProcessor =  new SmallCameraOverlayRequestProcessor();
    private OptionsOverlayRequestProcessor optionsOverlayRequestProcessor =  new OptionsOverlayRequestProcessor();
    private IntroSlidesOverlayRequestProcessor introSlidesOverlayRequestProcessor =  new IntroSlidesOverlayRequestProcessor();
    private TutorialOverlayRequestProcessor tutorialOverlayRequestProcessor = new TutorialOverlayRequestProcessor();

    public GuiOverlayRequestProcessor()
    {
    }
    /// <summary>
    /// The base reference is set first, then every child gets the same interface. A child left out
    /// here would keep whatever SystemInterface it had when its request arrives.
    /// </summary>
    public override void SetSystemInterfaceReference(IRequestProcessorControllerProvider zRequestProcessorInterface)
    {
        base.SetSystemInterfaceReference(zRequestProcessorInterface);
        
        framerateDisplayOverlayRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        smallCameraOverlayRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        batteryDisplayOverlayRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        optionsOverlayRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        introSlidesOverlayRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        tutorialOverlayRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
    }
    
    public void ProcessRequest(MarkGuiOverlayTransitionCompleteRequest zR)
    {
        // Marks the transition done, then rechecks the camera, so camera settings follow the
        // overlay state after each change.
        SystemInterface.GuiController.OverlaySystem.MarkTransitionComplete( zR.OverlayType, zR.TransitionType );
        EnsureCameraSettingsAreCorrect( false );
    }
    public void ProcessRequest(GuiOpenOverlayRequest zR)
    {
        // Opens the overlay with its initial configuration if it is not already open, then
        // rechecks the camera.
        SystemInterface.GuiController.OverlaySystem.EnsureOverlayOpen( zR.OverlayType, zR.InitialConfiguration );
        EnsureCameraSettingsAreCorrect( false );
    }
    public void ProcessRequest(GuiCloseOverlayRequest zR)
    {
        // Closes the overlay and rechecks the camera, as the open and transition handlers do.
        SystemInterface.GuiController.OverlaySystem.EnsureOverlayClosed( zR.OverlayType, false );
        EnsureCameraSettingsAreCorrect( false );
    }
    
    public void ProcessRequest(GuiForceOverlayInitialiseRequest zR)
    {
        // Starts the overlay's transition-in with its configuration and, unlike the handlers
        // above, skips the camera check.
        SystemInterface.GuiController.OverlaySystem.ForceOverlayTransitionIn( zR.OverlayType, zR.InitialConfiguration );
    }
    
    // Processing requests by other processors
    public void ProcessRequest(FramerateDisplayOverlayRequest zR) {
        // Each of these wrappers hands the request to its matching child processor through
        // PerformProcessorHandshake, which does the dispatch.
        zR.PerformProcessorHandshake(framerateDisplayOverlayRequestProcessor);
    }
    public void ProcessRequest(BatteryDisplayOverlayRequest zR) {
        zR.PerformProcessorHandshake(batteryDisplayOverlayRequestProcessor);
    }
    public void ProcessRequest(SmallCameraOverlayRequest zR) {
        zR.PerformProcessorHandshake(smallCameraOverlayRequestProcessor);
    }
    public void ProcessRequest(OptionsOverlayRequest zR) {
        zR.PerformProcessorHandshake(optionsOverlayRequestProcessor);
    }
    public void ProcessRequest(IntroSlidesOverlayRequest zR) {
        zR.PerformProcessorHandshake(introSlidesOverlayRequestProcessor);
    }
    public void ProcessRequest(TutorialOverlayRequest zR) {
        zR.PerformProcessorHandshake(tutorialOverlayRequestProcessor);
    }
}
