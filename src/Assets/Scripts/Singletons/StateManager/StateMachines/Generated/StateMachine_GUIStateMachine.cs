/// <summary>
/// Sits at the top of the GUI request tree. It handles a few app-wide GUI requests itself (find
/// game, debug server menu, async blocking, pass-and-play start, back, name input) and hands screen
/// and overlay requests down to one child processor for each. When its system interface is set, it
/// passes that reference to every child. The overlay child then passes it on to its own children,
/// so one call here reaches the whole GUI tree.
/// </summary>
public class GUIRequestProcessor : RequestProcessor
{
    /// <summary>
    /// Children are built once per instance; the overlay child brings its own nested overlay
    /// processors.
    /// </summary>
    private TakePhotoScreenRequestProcessor takePhotoScreenRequestProcessor = new TakePhotoScreenRequestProcessor();
    private GuiOverlayRequestProcessor overlayRequestProcessor = new GuiOverlayRequestProcessor();
    private GuiScreenRequestProcessor screenRequestProcessor = new GuiScreenRequestProcessor();
    private ChooseAnswerScreenRequestProcessor chooseAnswerScreenRequestProcessor =  new ChooseAnswerScreenRequestProcessor();
    private PartyContinueScreenRequestProcessor partyContinueScreenRequestProcessor = new PartyContinueScreenRequestProcessor();
    private PassPlayFinishedDrawingScreenRequestProcessor passPlayFinishedDrawingScreenRequestProcessor = new PassPlayFinishedDrawingScreenRequestProcessor();
    private PassPlayTakePhotoScreenRequestProcessor passPlayTakePhotoScreenRequestProcessor = new PassPlayTakePhotoScreenRequestProcessor();
    private PassPlayPassScreenRequestProcessor passPlayPassScreenRequestProcessor = new PassPlayPassScreenRequestProcessor();
    private PartyUgcPickerScreenRequestProcessor partyUgcPickerScreenRequestProcessor = new PartyUgcPickerScreenRequestProcessor();
    private ProfilePortraitPhotoScreenRequestProcessor profilePortraitPhotoScreenRequestProcessor = new ProfilePortraitPhotoScreenRequestProcessor();
    private ManualIpEntryScreenRequestProcessor manualIpEntryScreenRequestProcessor = new ManualIpEntryScreenRequestProcessor();
    private ConnectionHelpScreenRequestProcessor connectionHelpScreenRequestProcessor = new ConnectionHelpScreenRequestProcessor();
    
    public GUIRequestProcessor()
    {
    }
    public override void SetSystemInterfaceReference(IRequestProcessorControllerProvider zRequestProcessorInterface)
    {
        // The base is set first, then each child. A child added as a field must also be added
        // here, or its SystemInterface will not come from this call.
        base.SetSystemInterfaceReference(zRequestProcessorInterface);
        
        chooseAnswerScreenRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        takePhotoScreenRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        overlayRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        screenRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        partyContinueScreenRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        passPlayFinishedDrawingScreenRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        passPlayTakePhotoScreenRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        passPlayPassScreenRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        partyUgcPickerScreenRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        profilePortraitPhotoScreenRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        manualIpEntryScreenRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        connectionHelpScreenRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
    }
    public void ProcessRequest(GUIFindGameRequest zR)
    {
        // Selects the console server. The disconnect handler then takes the send-a-client-message
        // route instead of the direct disconnect used for DEBUG_SERVER.
        SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.activeServer = DebugConsoleConnectivityState.GameServer.PS4_SERVER;
    }
    public void ProcessRequest(GUIDebugServerSetupMenuRequest zR)
    {
        // Same game-end and camera reset as the disconnect teardown, without clearing answer
        // resources, sound or textures.
        SystemInterface.PartyGameController.EndGame();
        SystemInterface.CameraController.ChooseCameraEffect( eCameraEffect.NONE );
        SystemInterface.CameraController.SetCameraIntent( eCameraIntent.NONE );
    }
    public void ProcessRequest(ClearGuiBlockingAsyncProcessRequest zR)
    {
        // The identifier passed is the one the blocking process is cleared by.
        SystemInterface.GuiController.ClearBlockingAsyncProcess(zR.Identifier);
    }
    
    public void ProcessRequest(GuiPassPlayStartGameRequest zR)
    {
        // Starts a pass-and-play game through the worker directly, not through a screen processor.
        SystemInterface.PassPlayWorker.StartGame();
    }

    public void ProcessRequest(GuiBackRequest zR)
    {
        // Steps back through the screen system's history.
        SystemInterface.GuiController.ScreenSystem.ReturnToPreviousScreen(0);
    }
    
    // Processing requests by other processors
    public void ProcessRequest(TakePhotoScreenRequest zR) {
        // These wrappers pass each screen or overlay request to its matching child through
        // PerformProcessorHandshake.
        zR.PerformProcessorHandshake(takePhotoScreenRequestProcessor);
    }
    
    public void ProcessRequest(GUINameInputUpdateRequest zR) {
        // Handled here rather than by a child processor: the new name goes straight to the name
        // entry screen.
        SystemInterface.GuiController.Screens.NameEntryScreenController.ChangeName(zR.Name);
    }

    public void ProcessRequest(GuiOverlayRequest zR) {
        zR.PerformProcessorHandshake(overlayRequestProcessor);
    }
    public void ProcessRequest(GuiScreenRequest zR)
    {
        zR.PerformProcessorHandshake(screenRequestProcessor);
    }
    public void ProcessRequest(ChooseAnswerScreenRequest zR)
    {
        zR.PerformProcessorHandshake(chooseAnswerScreenRequestProcessor);
    }
    public void ProcessRequest(PartyContinueScreenRequest zR)
    {
        zR.PerformProcessorHandshake(partyContinueScreenRequestProcessor);
    }
    public void ProcessRequest(PassPlayFinishedDrawingScreenRequest zR)
    {
        zR.PerformProcessorHandshake(passPlayFinishedDrawingScreenRequestProcessor);
    }
    public void ProcessRequest(PassPlayTakePhotoScreenRequest zR)
    {
        zR.PerformProcessorHandshake(passPlayTakePhotoScreenRequestProcessor);
    }
    public void ProcessRequest(PassPlayPassScreenRequest zR)
    {
        zR.PerformProcessorHandshake(passPlayPassScreenRequestProcessor);
    }
    public void ProcessRequest(PartyUgcPickerScreenRequest zR)
    {
        zR.PerformProcessorHandshake(partyUgcPickerScreenRequestProcessor);
    }
    public void ProcessRequest(ProfilePortraitPhotoScreenRequest zR)
    {
        zR.PerformProcessorHandshake(profilePortraitPhotoScreenRequestProcessor);
    }
    public void ProcessRequest(ManualIpEntryScreenRequest zR)
    {
        zR.PerformProcessorHandshake(manualIpEntryScreenRequestProcessor);
    }
    public void ProcessRequest(ConnectionHelpScreenRequest zR)
    {
        zR.PerformProcessorHandshake(connectionHelpScreenRequestProcessor);
    }
}
