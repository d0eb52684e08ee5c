/// <summary>
/// Gives request processors one place to reach the app's controllers and workers. Each is a
/// get-only property, so the implementer decides where the instances come from, and callers cannot
/// replace them.
/// </summary>
public interface IRequestProcessorControllerProvider
{
    GuiController GuiController
    {
        get;
    }

    CameraController CameraController
    {
        get;
    }

    PartyGameController PartyGameController
    {
        get;
    }

    ActivityController ActivityController
    {
        get;
    }

    QuestionResourcesController QuestionResourcesController
    {
        get;
    }

    ConsoleConnectivityWorker ConsoleConnectivityWorker
    {
        get;
    }

    CameraRollWorker CameraRollWorker
    {
        get;
    }

    UGCController UgcController
    {
        get;
    }

    SoundWorker SoundWorker
    {
        get;
    }

    AppImageContainerController AppImageContainerController
    {
        get;
    }

    TelemetryWorker TelemetryWorker
    {
        get;
    }

    SocialShareWorker SocialShareWorker
    {
        get;
    }

    ChatLogWorker ChatLogWorker
    {
        get;
    }

    /// <summary>
    /// DebugAppController sits beside the production controllers, so every implementer has to
    /// supply one.
    /// </summary>
    DebugAppController DebugAppController
    {
        get;
    }

    /// <summary>
    /// Pass-and-play and tutorials each have a controller member and a worker member, and the two
    /// are of different types.
    /// </summary>
    PassPlayController PassPlayController
    {
        get;
    }

    PassPlayWorker PassPlayWorker
    {
        get;
    }

    TutorialWorker TutorialWorker
    {
        get;
    }

    TutorialController TutorialController
    {
        get;
    }

    PermissionsWorker PermissionsWorker
    {
        get;
    }
}
