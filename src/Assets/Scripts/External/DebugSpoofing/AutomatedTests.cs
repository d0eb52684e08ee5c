/*
 * Appends one line per recorded screenshot to a file under the persistent data path and logs it;
 * each line has a running count, seconds since startup and the current screen type or NONE.
 */
using System.IO;
using UnityEngine;

public class AutomatedTests : SingletonMonoBehaviour<AutomatedTests>
{
    private const string SCREENSHOT_LOG_FILE = "AutomatedTestScreenshots.txt";

    /// <summary>
    /// Held in memory only, so numbering restarts each run while the file keeps older lines.
    /// </summary>
    private int screenshotCount;

    public void RecordScreenshot()
    {
        screenshotCount++;
        GuiScreenState screen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen;
        string entry = "Screenshot " + screenshotCount + " at " + Time.realtimeSinceStartup + "s: " + (screen != null ? screen.ScreenType.ToString() : "NONE");
        File.AppendAllText(Path.Combine(Application.persistentDataPath, SCREENSHOT_LOG_FILE), entry + "\n");
        Debug.Log(entry);
    }
}
