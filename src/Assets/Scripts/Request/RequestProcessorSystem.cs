/// <summary>
/// Routes each request category to its own processor. The constructor creates thirteen processor
/// objects, one per category, and SetSystemInterfaceReference hands every one of them the same
/// IRequestProcessorControllerProvider. Each ProcessRequest overload is picked at compile time from
/// the request's declared type; it calls PerformProcessorHandshake on the request and passes the
/// matching processor. The processors live as long as this object and are never replaced. Adding a
/// category therefore means adding a field, its construction, its provider hand-off and an
/// overload.
/// </summary>
public class RequestProcessorSystem
{
    private CameraRequestProcessor cameraRequestProcessor;

    private ConsoleConnectivityRequestProcessor consoleConnectivityRequestProcessor;

    private PartyGameRequestProcessor partyGameRequestProcessor;

    private ActivityRequestProcessor activityRequestProcessor;

    private UGCRequestProcessor ugcRequestProcessor;

    private GUIRequestProcessor guiRequestProcessor;

    private AppRequestProcessor appRequestProcessor;

    private SoundRequestProcessor soundRequestProcessor;

    private ChatLogRequestProcessor chatLogRequestProcessor;

    private DebugRequestProcessor debugRequestProcessor;

    private PassPlayRequestProcessor passPlayRequestProcessor;

    private TutorialRequestProcessor tutorialRequestProcessor;

    private PermissionsRequestProcessor permissionsRequestProcessor;

    public RequestProcessorSystem()
    {
        cameraRequestProcessor = new CameraRequestProcessor();
        consoleConnectivityRequestProcessor = new ConsoleConnectivityRequestProcessor();
        partyGameRequestProcessor = new PartyGameRequestProcessor();
        activityRequestProcessor = new ActivityRequestProcessor();
        ugcRequestProcessor = new UGCRequestProcessor();
        guiRequestProcessor = new GUIRequestProcessor();
        appRequestProcessor = new AppRequestProcessor();
        soundRequestProcessor = new SoundRequestProcessor();
        chatLogRequestProcessor = new ChatLogRequestProcessor();
        debugRequestProcessor = new DebugRequestProcessor();
        passPlayRequestProcessor = new PassPlayRequestProcessor();
        tutorialRequestProcessor = new TutorialRequestProcessor();
        permissionsRequestProcessor = new PermissionsRequestProcessor();
    }

    public void SetSystemInterfaceReference(IRequestProcessorControllerProvider zRequestProcessorInterface)
    {
        cameraRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        consoleConnectivityRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        partyGameRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        activityRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        ugcRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        guiRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        appRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        soundRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        chatLogRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        debugRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        passPlayRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        tutorialRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
        permissionsRequestProcessor.SetSystemInterfaceReference(zRequestProcessorInterface);
    }

    public void ProcessRequest(CameraRequest zR)
    {
        zR.PerformProcessorHandshake(cameraRequestProcessor);
    }

    public void ProcessRequest(ConsoleConnectivityRequest zR)
    {
        zR.PerformProcessorHandshake(consoleConnectivityRequestProcessor);
    }

    public void ProcessRequest(PartyGameRequest zR)
    {
        zR.PerformProcessorHandshake(partyGameRequestProcessor);
    }

    public void ProcessRequest(ActivityRequest zR)
    {
        zR.PerformProcessorHandshake(activityRequestProcessor);
    }

    public void ProcessRequest(UGCRequest zR)
    {
        zR.PerformProcessorHandshake(ugcRequestProcessor);
    }

    public void ProcessRequest(GUIRequest zR)
    {
        zR.PerformProcessorHandshake(guiRequestProcessor);
    }

    public void ProcessRequest(AppRequest zR)
    {
        zR.PerformProcessorHandshake(appRequestProcessor);
    }

    public void ProcessRequest(SoundRequest zR)
    {
        zR.PerformProcessorHandshake(soundRequestProcessor);
    }

    public void ProcessRequest(ChatLogRequest zR)
    {
        zR.PerformProcessorHandshake(chatLogRequestProcessor);
    }

    public void ProcessRequest(DebugRequest zR)
    {
        zR.PerformProcessorHandshake(debugRequestProcessor);
    }

    public void ProcessRequest(PassPlayRequest zR)
    {
        zR.PerformProcessorHandshake(passPlayRequestProcessor);
    }

    public void ProcessRequest(TutorialRequest zR)
    {
        zR.PerformProcessorHandshake(tutorialRequestProcessor);
    }

    public void ProcessRequest(PermissionsRequest zR)
    {
        zR.PerformProcessorHandshake(permissionsRequestProcessor);
    }
}
