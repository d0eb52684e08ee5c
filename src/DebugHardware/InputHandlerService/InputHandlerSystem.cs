/// <summary>
/// Owns one input handler per event family and routes incoming events to them by overload.
/// HandleReceivedEvent passes an event here, and the event's handshake calls the HandleEvent
/// overload for its type. That overload calls the event's handshake again with the matching
/// handler, so the handler's own HandleEvent overload runs. SetSystemInterfaceReference must follow
/// construction before any event is handled, since handlers reach controllers only through that
/// reference.
/// </summary>
public class InputHandlerSystem
{
    private AppInputHandler appInputHandler;

    private TickInputHandler tickInputHandler;

    private GuiInputHandler guiInputHandler;

    private ConsoleConnectivityInputHandler consoleConnectivityInputHandler;

    private PassPlayInputHandler passPlayInputHandler;

    private ChatLogInputHandler chatLogInputHandler;

    private CameraRollInputHandler cameraRollInputHandler;

    private SocialShareInputHandler socialShareInputHandler;

    private TutorialInputHandler tutorialInputHandler;

    private WifiConnectivityInputHandler wifiConnectivityInputHandler;

    private PermissionsInputHandler permissionsInputHandler;

    private PartyGameConnectionInputHandler partyGameConnectionInputHandler;

    /// <summary>
    /// Each handler is created once here and reused for every event of its family.
    /// </summary>
    public InputHandlerSystem()
    {
        appInputHandler = new AppInputHandler();
        tickInputHandler = new TickInputHandler();
        guiInputHandler = new GuiInputHandler();
        consoleConnectivityInputHandler = new ConsoleConnectivityInputHandler();
        passPlayInputHandler = new PassPlayInputHandler();
        chatLogInputHandler = new ChatLogInputHandler();
        cameraRollInputHandler = new CameraRollInputHandler();
        socialShareInputHandler = new SocialShareInputHandler();
        tutorialInputHandler = new TutorialInputHandler();
        wifiConnectivityInputHandler = new WifiConnectivityInputHandler();
        permissionsInputHandler = new PermissionsInputHandler();
        partyGameConnectionInputHandler = new PartyGameConnectionInputHandler();
    }

    /// <summary>
    /// Adding a handler family means a field, a constructor line, a line here and a HandleEvent
    /// overload; without the line here the new handler has no interface reference.
    /// </summary>
    public void SetSystemInterfaceReference(IInputHandlerEventProcessorProvider zReference)
    {
        appInputHandler.SetSystemInterfaceReference(zReference);
        tickInputHandler.SetSystemInterfaceReference(zReference);
        guiInputHandler.SetSystemInterfaceReference(zReference);
        consoleConnectivityInputHandler.SetSystemInterfaceReference(zReference);
        passPlayInputHandler.SetSystemInterfaceReference(zReference);
        chatLogInputHandler.SetSystemInterfaceReference(zReference);
        cameraRollInputHandler.SetSystemInterfaceReference(zReference);
        socialShareInputHandler.SetSystemInterfaceReference(zReference);
        tutorialInputHandler.SetSystemInterfaceReference(zReference);
        wifiConnectivityInputHandler.SetSystemInterfaceReference(zReference);
        permissionsInputHandler.SetSystemInterfaceReference(zReference);
        partyGameConnectionInputHandler.SetSystemInterfaceReference(zReference);
    }

    public void HandleEvent(AppEvent zE)
    {
        // AppEvent uses PerformHandlerHandshake, a different method name from the other event
        // families' PerformInputHandlerHandshake.
        zE.PerformHandlerHandshake(appInputHandler);
    }

    public void HandleEvent(TickEventArgs zE)
    {
        zE.PerformInputHandlerHandshake(tickInputHandler);
    }

    public void HandleEvent(GuiInputEventArgs zE)
    {
        zE.PerformInputHandlerHandshake(guiInputHandler);
    }

    public void HandleEvent(ConsoleConnectivityEventArgs zE)
    {
        zE.PerformInputHandlerHandshake(consoleConnectivityInputHandler);
    }

    public void HandleEvent(PassPlayEvent zE)
    {
        zE.PerformInputHandlerHandshake(passPlayInputHandler);
    }

    public void HandleEvent(ChatLogEventArgs zE)
    {
        zE.PerformInputHandlerHandshake(chatLogInputHandler);
    }

    public void HandleEvent(CameraRollEventArgs zE)
    {
        zE.PerformInputHandlerHandshake(cameraRollInputHandler);
    }

    public void HandleEvent(SocialShareEventArgs zE)
    {
        zE.PerformInputHandlerHandshake(socialShareInputHandler);
    }

    public void HandleEvent(TutorialInputEventArgs zE)
    {
        zE.PerformInputHandlerHandshake(tutorialInputHandler);
    }

    public void HandleEvent(WifiConnectivityOverlayEventArgs zE)
    {
        zE.PerformInputHandlerHandshake(wifiConnectivityInputHandler);
    }

    public void HandleEvent(PermissionsEventArgs zE)
    {
        zE.PerformInputHandlerHandshake(permissionsInputHandler);
    }

    public void HandleEvent(PartyGameConnectionEventArgs zE)
    {
        zE.PerformInputHandlerHandshake(partyGameConnectionInputHandler);
    }
}
