/// <summary>
/// Lets listeners subscribe to and unsubscribe from an event, given as delegates; this non-generic
/// form can also log its listeners.
/// </summary>
public interface IListenableEvent
{
    void RegisterListener(System.Action zListenerToRegister);
    void RemoveListener(System.Action zListenerToRemove);
    void LogListeners();
}

/// <summary>
/// Generic form: each listener receives a T argument, and there is no LogListeners.
/// </summary>
public interface IListenableEvent<T>
{
    void RegisterListener(System.Action<T> zListenerToRegister);
    void RemoveListener(System.Action<T> zListenerToRemove);
}
