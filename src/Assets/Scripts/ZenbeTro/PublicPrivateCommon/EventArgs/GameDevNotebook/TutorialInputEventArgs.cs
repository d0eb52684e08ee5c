/// <summary>
/// Defines the tutorial overlay commands that TutorialWorker raises: open with a type, update the
/// type, change the visual mode, or close. Each is double-dispatched. The sealed base handshake
/// passes the event to InputHandlerSystem typed as TutorialInputEventArgs. Each subclass override
/// then calls the TutorialInputHandler overload for its own concrete type.
/// </summary>
public class ChangeModeTutorialOverlayEventArgs : TutorialInputEventArgs
{
    public eTutorialVisualMode Mode { get; private set; }

    public ChangeModeTutorialOverlayEventArgs(eTutorialVisualMode zMode) {
        Mode = zMode;
    }

    public override void PerformInputHandlerHandshake(TutorialInputHandler zInputHandler)
    {
        zInputHandler.HandleEvent(this);
    }
}

public class CloseOverlayTutorialEventArgs : TutorialInputEventArgs
{
    public CloseOverlayTutorialEventArgs() {
    }

    public override void PerformInputHandlerHandshake(TutorialInputHandler zInputHandler)
    {
        zInputHandler.HandleEvent(this);
    }
}

public class OpenOverlayTutorialEventArgs : TutorialInputEventArgs
{
    public eTutorialType TutorialType { get; private set; }
    public bool AutoOpen { get; private set; }

    public OpenOverlayTutorialEventArgs(eTutorialType zType, bool zAutoOpen) {
        TutorialType = zType;
        AutoOpen = zAutoOpen;
    }

    public override void PerformInputHandlerHandshake(TutorialInputHandler zInputHandler)
    {
        zInputHandler.HandleEvent(this);
    }
}

/// <summary>
/// Sealed so no subclass can change the system-level route; every tutorial event reaches the system
/// under this base type.
/// </summary>
public abstract class TutorialInputEventArgs : InputEventArgs
{
    public sealed override void PerformInputHandlerHandshake(InputHandlerSystem zHandlerSystem)
    {
        zHandlerSystem.HandleEvent(this);
    }

    public abstract void PerformInputHandlerHandshake(TutorialInputHandler zInputHandler);
}

/// <summary>
/// Same payload as the open event. The worker sends this one when the overlay is already up but
/// closed or showing no tutorial.
/// </summary>
public class UpdateTypeOverlayTutorialEventArgs : TutorialInputEventArgs
{
    public eTutorialType TutorialType { get; private set; }
    public bool AutoOpen { get; private set; }

    public UpdateTypeOverlayTutorialEventArgs(eTutorialType zType, bool zAutoOpen) {
        TutorialType = zType;
        AutoOpen = zAutoOpen;
    }

    public override void PerformInputHandlerHandshake(TutorialInputHandler zInputHandler)
    {
        zInputHandler.HandleEvent(this);
    }
}
