/*
 * Records every message LogBroadcaster raises into an unfiltered in-memory history. Instance
 * creates a new GameObject with this component on first access, and Awake sets the static instance
 * and renames the object. While enabled it listens to LogBroadcaster's event and adds each
 * LogOccurredEventArgs in arrival order. It stops listening when disabled, so messages raised
 * while disabled are not recorded.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

public class PhantomLogger : MonoBehaviour
{
    /// <summary>
    /// The read-only view wraps the live list, so new entries appear through a view that was
    /// already obtained.
    /// </summary>
    public ReadOnlyCollection<LogOccurredEventArgs> History { get { return unfilteredhistory.AsReadOnly(); } }
    public int HistoryLength { get { return unfilteredhistory.Count; } }
    private static PhantomLogger instance;

    public static PhantomLogger Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Create();
            }
            return instance;
        }
    }

    List<LogOccurredEventArgs> unfilteredhistory = new List<LogOccurredEventArgs>();

    /// <summary>
    /// AddComponent runs Awake immediately, so instance is already set before Create returns.
    /// </summary>
    private static PhantomLogger Create()
    {
        GameObject LoggerSingleton = new GameObject();
        LoggerSingleton.transform.parent = null;
        PhantomLogger LoggerInstance = LoggerSingleton.AddComponent<PhantomLogger>();
        return LoggerInstance;
    }


    void Awake()
    {
        instance = this;
        instance.gameObject.name = "_PHANTOM_LOGGER_OBJECT_";
    }

    protected virtual void OnEnable()
    {
        // If no broadcaster is found, only a warning is logged and the history stays empty.
        LogBroadcaster broadcaster = SingletonMonoBehaviour<LogBroadcaster>.Instance;
        if (broadcaster != null)
        {
            broadcaster.LogOccurredEvent.RegisterListener(HandleLogOccurred);
        }
        else
        {
            Debug.LogWarning("PhantomLogger couldn't find a LogBroadcaster. It will do nothing.");
        }
    }

    protected virtual void OnDisable()
    {
        LogBroadcaster broadcaster = SingletonMonoBehaviour<LogBroadcaster>.Instance;
        if (broadcaster != null)
        {
            broadcaster.LogOccurredEvent.RemoveListener(HandleLogOccurred);
        }
        else
        {
            Debug.LogWarning("PhantomLogger couldn't find a LogBroadcaster. It will do nothing.");
        }
    }

    private void HandleLogOccurred(LogOccurredEventArgs zE)
    {
        unfilteredhistory.Add(zE);
    }

    /// <summary>
    /// Removes every recorded entry. Listening continues, so new messages still get added.
    /// </summary>
    public void Clear()
    {
        unfilteredhistory.Clear();
    }
}
