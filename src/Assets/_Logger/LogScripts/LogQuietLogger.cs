/*
 * Self-creating singleton that keeps an in-memory list of log entries without going through
 * Unity's log. Each static Log, LogWarning or LogError builds a LogOccurredEventArgs with an empty
 * stack trace, an id from LogBroadcaster's shared counter and LogBroadcaster's current frame, then
 * adds it to the Instance's list. History gives a read-only view of that list, and Clear empties
 * it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

public class LogQuietLogger : SelfCreatingSingletonMonoBehaviour<LogQuietLogger>, IEarlyConstructor
{
    /// <summary>
    /// AsReadOnly wraps the live list, so entries added later also appear through a view that was
    /// already obtained.
    /// </summary>
    public ReadOnlyCollection<LogOccurredEventArgs> History { get { return logs.AsReadOnly(); } }
    public int HistoryLength { get { return logs.Count; } }
    private List<LogOccurredEventArgs> logs = new List<LogOccurredEventArgs>();

    public void OnAwake()
    {
    }

    public void OnCreate()
    {

    }
    
    public static void Log(string zLog)
    {   
        LogOccurredEventArgs newLog = new LogOccurredEventArgs(zLog, string.Empty, LogType.Log, LogBroadcaster.UniqueLogId, LogBroadcaster.Frame);
        Instance.logs.Add(newLog);
    }

    public static void LogWarning(string zLog)
    {	
        LogOccurredEventArgs newLog = new LogOccurredEventArgs(zLog, string.Empty, LogType.Warning, LogBroadcaster.UniqueLogId, LogBroadcaster.Frame);
        Instance.logs.Add(newLog);
    }

    public static void LogError(string zLog)
    {
        LogOccurredEventArgs newLog = new LogOccurredEventArgs(zLog, string.Empty, LogType.Error, LogBroadcaster.UniqueLogId, LogBroadcaster.Frame);
        Instance.logs.Add(newLog);
    }

    /// <summary>
    /// Joins the message and the object's ToString with " - ". zObject must be non-null or ToString
    /// throws.
    /// </summary>
    public static void Log(string zLog, UnityEngine.Object zObject)
    {
        Log(zLog + " - " + zObject.ToString());
    }

    public static void LogWarning(string zLog, UnityEngine.Object zObject)
    {
        LogWarning(zLog + " - " + zObject.ToString());
    }

    public static void LogError(string zLog, UnityEngine.Object zObject)
    {
        LogError(zLog + " - " + zObject.ToString());
    }

    public void Clear()
    {
        logs.Clear();
    }
}
