/*
 * Builds the app's controllers, finds its worker components in the scene, and links every event
 * source to one input path. An event raised by a worker, the GUI view or the tick source arrives
 * at HandleReceivedEvent and goes through InputHandlerSystem to the matching handler. Handlers
 * send requests back through ProcessRequest into RequestProcessorSystem. Both systems receive this
 * object as their interface for reaching controllers and workers, so all of them must be set up
 * before ListenToEventSources runs.
 */
using UnityEngine;

public class EventProcessorSystem : MonoBehaviour, IInputHandlerEventProcessorProvider, IRequestProcessorControllerProvider
{
    private RequestProcessorSystem requestProcessorSystem;
    private InputHandlerSystem inputHandlerSystem;

    public GuiController GuiController { get; private set; }
    public CameraController CameraController { get; private set; }
    public PartyGameController PartyGameController { get; private set; }
    public ActivityController ActivityController { get; private set; }
    public QuestionResourcesController QuestionResourcesController { get; private set; }
    public UGCController UgcController { get; private set; }
    public AppImageContainerController AppImageContainerController { get; private set; }
    public DebugAppController DebugAppController { get; private set; }
    public PassPlayController PassPlayController { get; private set; }
    public TutorialController TutorialController { get; private set; }

    private ConsoleConnectivityWorker consoleWorker;
    private DebugConsoleConnectivityWorker debugServerWorker;

    /// <summary>
    /// Resolved on every read: while a debug worker exists and activeServer is DEBUG_SERVER the
    /// debug worker is returned, otherwise the regular one, so changing activeServer redirects
    /// later calls at once.
    /// </summary>
    public ConsoleConnectivityWorker ConsoleConnectivityWorker
    {
        get
        {
            bool debugServer = debugServerWorker != null && StateManager.Instance.ConsoleConnectivityState.activeServer == DebugConsoleConnectivityState.GameServer.DEBUG_SERVER;
            return debugServer ? debugServerWorker : consoleWorker;
        }
    }
    public CameraRollWorker CameraRollWorker { get; private set; }
    public SoundWorker SoundWorker { get; private set; }
    public TelemetryWorker TelemetryWorker { get; private set; }
    public SocialShareWorker SocialShareWorker { get; private set; }
    public ChatLogWorker ChatLogWorker { get; private set; }
    public PassPlayWorker PassPlayWorker { get; private set; }
    public TutorialWorker TutorialWorker { get; private set; }
    public PermissionsWorker PermissionsWorker { get; private set; }

    /// <summary>
    /// Controllers and workers come first and the processor and handler systems next, because
    /// HandleReceivedEvent relies on inputHandlerSystem and handlers reach controllers and workers
    /// through this object.
    /// </summary>
    private void Awake()
    {
        GuiController = new GuiController();
        CameraController = new CameraController();
        PartyGameController = new PartyGameController();
        ActivityController = new ActivityController();
        QuestionResourcesController = new QuestionResourcesController();
        UgcController = new UGCController();
        AppImageContainerController = new AppImageContainerController();
        DebugAppController = new DebugAppController();
        PassPlayController = new PassPlayController();
        TutorialController = new TutorialController();

        // FindObjectOfType gives null when no such component exists; the debug worker is found
        // first so the next line can exclude it.
        debugServerWorker = FindObjectOfType<DebugConsoleConnectivityWorker>();
        // Takes the first ConsoleConnectivityWorker that is not the debug one, or null if none
        // remains.
        consoleWorker = System.Array.Find(FindObjectsOfType<ConsoleConnectivityWorker>(), w => w != debugServerWorker);
        CameraRollWorker = FindObjectOfType<CameraRollWorker>();
        SoundWorker = FindObjectOfType<SoundWorker>();
        TelemetryWorker = FindObjectOfType<TelemetryWorker>();
        SocialShareWorker = FindObjectOfType<SocialShareWorker>();
        ChatLogWorker = FindObjectOfType<ChatLogWorker>();
        PassPlayWorker = FindObjectOfType<PassPlayWorker>();
        TutorialWorker = FindObjectOfType<TutorialWorker>();
        PermissionsWorker = FindObjectOfType<PermissionsWorker>();

        requestProcessorSystem = new RequestProcessorSystem();
        requestProcessorSystem.SetSystemInterfaceReference(this);
        inputHandlerSystem = new InputHandlerSystem();
        inputHandlerSystem.SetSystemInterfaceReference(this);

        ListenToEventSources();
    }

    private void ListenToEventSources()
    {
        AppWorker appWorker = FindObjectOfType<AppWorker>();
        if (appWorker != null) Listen(appWorker.AppInputEvent);

        TickWorker tickWorker = FindObjectOfType<TickWorker>();
        if (tickWorker != null) Listen(tickWorker.TickEvent);

        GuiView guiView = FindObjectOfType<GuiView>();
        if (guiView != null) Listen(guiView.ReceivedGuiInputEvent);

        // Listens to both workers whichever server is active, so events from either reach the
        // input handlers.
        foreach (ConsoleConnectivityWorker worker in new[] { consoleWorker, debugServerWorker })
        {
            if (worker != null)
            {
                Listen(worker.ConsoleConnectivityEvent);
                Listen(worker.InputEvent);
            }
        }

        if (PassPlayWorker != null) Listen(PassPlayWorker.PassPlayInputEvent);
        if (PermissionsWorker != null) Listen(PermissionsWorker.PermissionsEvent);
        if (SocialShareWorker != null) Listen(SocialShareWorker.SocialShareEvent);
        if (TutorialWorker != null) Listen(TutorialWorker.TutorialInputEvent);
        if (ChatLogWorker != null) Listen(ChatLogWorker.ChatLogEvent);
        if (CameraRollWorker != null) Listen(CameraRollWorker.CameraRollEvent);

        WifiConnectivityWorker wifiWorker = FindObjectOfType<WifiConnectivityWorker>();
        if (wifiWorker != null) Listen(wifiWorker.WifiConnectivityEvent);

        PartyGameConnectionWorker connectionWorker = FindObjectOfType<PartyGameConnectionWorker>();
        if (connectionWorker != null) Listen(connectionWorker.ConnectionInputEvent);

        // Uses the singleton instance rather than a scene search, still guarded against null.
        AndroidBackButtonWorker backButtonWorker = SingletonMonoBehaviour<AndroidBackButtonWorker>.Instance;
        if (backButtonWorker != null) Listen(backButtonWorker.OnBackButton);
    }

    /// <summary>
    /// Every source, whatever its argument type, registers the same HandleReceivedEvent callback.
    /// </summary>
    private void Listen<T>(IListenableEvent<T> zEvent) where T : InputEventArgs
    {
        zEvent.RegisterListener(HandleReceivedEvent);
    }

    public void HandleReceivedEvent(InputEventArgs zE)
    {
        // Double dispatch: the event's own override calls the InputHandlerSystem overload for its
        // type.
        zE.PerformInputHandlerHandshake(inputHandlerSystem);
    }

    public void ProcessRequest(Request zR)
    {
        // Requests dispatch the same way, choosing their RequestProcessorSystem overload through
        // the handshake.
        zR.PerformProcessorHandshake(requestProcessorSystem);
    }
}
