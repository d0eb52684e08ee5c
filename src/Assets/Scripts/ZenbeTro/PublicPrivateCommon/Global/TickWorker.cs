using UnityEngine;

/// <summary>
/// Gives us a tick event entirely in the scope of updates so no more try to hook into
/// another basic object's Update method. Or wildly jump through MonoBehaviours to listen
/// to a RemoteUpdate... just listen to the event here
/// </summary>
public class TickWorker : MonoBehaviour {

    public IListenableEvent<TickUpdateEventArgs> TickEvent {
        get {
            return tickEvent;
        }
    }

    protected void Update()
    {
        // The args object is static and reused, so all TickWorkers share it. Listeners must copy
        // the values rather than keep the object past the call.
        tickUpdateEventArgs.Reset(Time.deltaTime, Time.time);
        tickEvent.Trigger(tickUpdateEventArgs);
    }

    protected WrappedEvent<TickUpdateEventArgs> tickEvent = new WrappedEvent<TickUpdateEventArgs>();
    private static TickUpdateEventArgs tickUpdateEventArgs = new TickUpdateEventArgs(0.0f, 0.0f);
}
