/// <summary>
/// Base for input handlers, giving access to the interface set by SetSystemInterfaceReference and
/// to the current app and Ugc state read from the StateManager singleton on each access.
/// </summary>
public abstract class InputHandler
{
    protected IInputHandlerEventProcessorProvider SystemInterface { get; private set; }

    protected AppState AppState
    {
        get { return SingletonMonoBehaviour<StateManager>.Instance.AppState; }
    }

    protected UGCState UGCState
    {
        get { return SingletonMonoBehaviour<StateManager>.Instance.UGCState; }
    }

    public virtual void SetSystemInterfaceReference(IInputHandlerEventProcessorProvider zReference)
    {
        SystemInterface = zReference;
    }
}
