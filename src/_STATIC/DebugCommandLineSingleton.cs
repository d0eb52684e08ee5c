/*
 * Supplies an inspector-set command line from a scene object; Exists reports true only when that
 * object's Enabled flag is on.
 */
using UnityEngine;

public class DebugCommandLineSingleton : MonoBehaviour
{
    [SerializeField]
    private string commandLine;

    [SerializeField]
    private bool Enabled;

    private static DebugCommandLineSingleton instance;

    public static bool Exists()
    {
        DebugCommandLineSingleton debugCommandLineSingleton =
            Object.FindObjectOfType<DebugCommandLineSingleton>();
        if (debugCommandLineSingleton != null)
        {
            // A found object replaces the cached one; if none is found, the earlier cache still
            // answers.
            instance = debugCommandLineSingleton;
        }

        if (instance == null)
        {
            return false;
        }

        if (instance.Enabled)
        {
            return true;
        }

        return false;
    }

    public static string[] GetCommandLines()
    {
        return instance.commandLine.Split(' ');
    }
}
