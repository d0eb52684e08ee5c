/*
 * Singleton that subscribes to Unity's logMessageReceived in Awake. It re-raises each message as a
 * LogOccurredEventArgs stamped with a new id and the frame counter, which LateUpdate advances once
 * per frame.
 */
using UnityEngine;

public class LogBroadcaster : SingletonMonoBehaviour<LogBroadcaster>
{
    static ulong logId = 0;
    static public ulong Frame { get { return frame; } }
    static ulong frame = 0;
    /// <summary>
    /// Every read increments the counter, so ids start at 1 and a read whose value is thrown away
    /// still uses up an id. LogQuietLogger draws from the same counter.
    /// </summary>
    public static ulong UniqueLogId { get { return ++logId; } }
    private WrappedEvent<LogOccurredEventArgs> logOccurredEvent = new WrappedEvent<LogOccurredEventArgs>();
    public IListenableEvent<LogOccurredEventArgs> LogOccurredEvent { get { return logOccurredEvent; } }

    protected virtual void Awake()
    {
        Application.logMessageReceived += HandleLog;
    }

    void OnEnable()
    {
    }

    private void LateUpdate()
    {
        frame++;
    }

    private void HandleLog(string zLogString, string zStackTrace, LogType zType)
    {
        string stack = string.Empty;
        // A null stack trace is stored as an empty string.
        if (zStackTrace != null) stack = zStackTrace;
        LogOccurredEventArgs args = new LogOccurredEventArgs(zLogString, stack, zType, UniqueLogId, frame);

        logOccurredEvent.Trigger(args);
    }
}
