/*
 * Logging extension and static methods. The public ones carry [Conditional("LOG_SILENT")] and have
 * empty bodies, so a call has no effect and is only kept where LOG_SILENT is defined. Private
 * helpers send a message either to Unity's Debug log or, prefixed with QUIET, into
 * LogQuietLogger's in-memory history. InSelectShouldBeVerbose defers to LogSelectionList's
 * per-category switches. The hierarchy helpers build a slash-separated path of GameObject names
 * from the scene root down to a script's object.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public static class GameObjectLog
{
    const string COLON = ": ";
    const string LOG = "LOG";
    const string TAB = "\t";
    const string WARNING = "WARNING" + TAB;
    const string ERROR = "ERROR" + TAB;

    const string STATIC_OUTPUT = "STATIC_OUTPUT" + TAB;

    /// <summary>
    /// Prefix that marks messages recorded through LogQuietLogger rather than Unity's Debug log.
    /// </summary>
    const string QUIET = "~Q~ ";

    /// <summary>
    /// Where LOG_SILENT is not defined at the call site, both the call and the evaluation of its
    /// arguments are removed.
    /// </summary>
    [Conditional("LOG_SILENT")]
    public static void Log(this System.Object script, System.Object output, string category = null)
    {
    }

    [Conditional("LOG_SILENT")]
    public static void Log(this MonoBehaviour script, System.Object output, UnityEngine.Object outputObject, string category = null)
    {
    }

    [Conditional("LOG_SILENT")]
    public static void LogWarning(this System.Object script, System.Object output, string category = null)
    {
    }

    [Conditional("LOG_SILENT")]
    public static void LogWarning(this MonoBehaviour script, System.Object output, UnityEngine.Object outputObject, string category = null)
    {
    }

    [Conditional("LOG_SILENT")]
    public static void LogError(this System.Object script, System.Object output, string category = null)
    {
    }

    [Conditional("LOG_SILENT")]
    public static void LogError(this MonoBehaviour script, System.Object output, UnityEngine.Object outputObject, string category = null)
    {
    }

    /// <summary>
    /// These overloads have no this parameter, so static code without a script instance can call
    /// them.
    /// </summary>
    [Conditional("LOG_SILENT")]
    public static void Log(System.Object output, string category = null)
    {
    }

    [Conditional("LOG_SILENT")]
    public static void Log(System.Object output, UnityEngine.Object outputObject, string category = null)
    {
    }

    [Conditional("LOG_SILENT")]
    public static void LogWarning(System.Object output, string category = null)
    {
    }

    [Conditional("LOG_SILENT")]
    public static void LogWarning(System.Object output, UnityEngine.Object outputObject, string category = null)
    {
    }

    [Conditional("LOG_SILENT")]
    public static void LogError(System.Object output, string category = null)
    {
    }

    [Conditional("LOG_SILENT")]
    public static void LogError(System.Object output, UnityEngine.Object outputObject, string category = null)
    {
    }

    /// <summary>
    /// The DebugLog, DebugWarning and DebugError helpers forward to UnityEngine.Debug, and the
    /// overloads that take zThing pass it as the context object.
    /// </summary>
    private static void DebugLog(string zMessage)
    {
        Debug.Log(zMessage);
    }

    private static void DebugLog(string zMessage, UnityEngine.Object zThing)
    {
        Debug.Log(zMessage, zThing);
    }

    private static void DebugWarning(string zMessage)
    {
        Debug.LogWarning(zMessage);
    }

    private static void DebugWarning(string zMessage, UnityEngine.Object zThing)
    {
        Debug.LogWarning(zMessage, zThing);
    }

    private static void DebugError(string zMessage)
    {
        Debug.LogError(zMessage);
    }

    private static void DebugError(string zMessage, UnityEngine.Object zThing)
    {
        Debug.LogError(zMessage, zThing);
    }

    /// <summary>
    /// The File helpers prefix QUIET and add an entry to LogQuietLogger's list. The zThing
    /// overloads append the object's ToString, so zThing must be non-null.
    /// </summary>
    private static void FileLog(string zMessage)
    {
        LogQuietLogger.Log(QUIET + zMessage);
    }

    private static void FileLog(string zMessage, UnityEngine.Object zThing)
    {
        LogQuietLogger.Log(QUIET + zMessage, zThing);
    }

    private static void FileWarning(string zMessage)
    {
        LogQuietLogger.LogWarning(QUIET + zMessage);
    }

    private static void FileWarning(string zMessage, UnityEngine.Object zThing)
    {
        LogQuietLogger.LogWarning(QUIET + zMessage, zThing);
    }

    private static void FileError(string zMessage)
    {
        LogQuietLogger.LogError(QUIET + zMessage);
    }

    private static void FileError(string zMessage, UnityEngine.Object zThing)
    {
        LogQuietLogger.LogError(QUIET + zMessage, zThing);
    }

    /// <summary>
    /// Unknown categories are allowed and registered as they come in. A null category uses
    /// LogSelectionList's first default. When no LogSelectionList instance exists, every category
    /// is allowed.
    /// </summary>
    static bool InSelectShouldBeVerbose(string zLogCategory)
    {
        return LogSelectionList.IsLogAllowed(zLogCategory);
    }

    public static void LogErrorHeirarchyInfo(this MonoBehaviour script, string message)
    {
         string output = script.gameObject.name;
         RecursiveGetParent(script.transform, ref output);
    }

    /// <summary>
    /// Climbs one parent per call and prepends that parent's name, stopping at the root. Example:
    /// "Button" under "Panel" under "Canvas" becomes "Canvas/Panel/Button".
    /// </summary>
    private static void RecursiveGetParent(Transform transform, ref string output)
    {
        if (transform.parent == null) return;
        output = transform.parent.name + "/" + output;

        RecursiveGetParent(transform.parent, ref output);
    }

    /// <summary>
    /// The result includes the object's own name, so a root object returns just its name.
    /// </summary>
    public static string GetObjectNameHeirarchy(this MonoBehaviour script)
    {
        string output = script.gameObject.name;
        RecursiveGetParent(script.transform, ref output);
        return output;
    }

}
