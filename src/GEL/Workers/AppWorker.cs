/*
 * A MonoBehaviour that turns Unity app lifecycle callbacks into AppEvents. HandleAppStart raises a
 * StartAppEvent carrying the initial screen set in the inspector, and pausing or resuming raises
 * the matching event.
 */
using UnityEngine;

public class AppWorker : MonoBehaviour
{
    [SerializeField]
    private eGuiScreenType initialScreenType;

    protected WrappedEvent<AppEvent> onAppInputEvent = new WrappedEvent<AppEvent>();
    public IListenableEvent<AppEvent> AppInputEvent { get { return onAppInputEvent; } }

    public void HandleAppStart()
    {
        onAppInputEvent.Trigger(new StartAppEvent (initialScreenType));
    }

    /// <summary>
    /// Unity calls this with true on pause and false on resume.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            onAppInputEvent.Trigger(new PauseAppEvent());
        }
        else
        {
            onAppInputEvent.Trigger(new ResumeAppEvent());
        }
    }
}
