using System;
using UnityEngine;

/// <summary>
/// MonoBehaviour to store application version (provided in a file), and boot number (which is saved in PlayerPrefs and updated every time the app is opened).
/// </summary>
public class VersionUtil : SingletonMonoBehaviour<VersionUtil>
{
    private const string BOOT_NUMBER_KEY = "APP_BOOT_NUMBER";

    [SerializeField] private TextAsset appVersionFile;
    [SerializeField] private TextAsset stateVersionFile;
    [SerializeField] private bool resetBootNumberInEditor = false;
    [SerializeField] private int editorResetBootNumber = 1;
    
    private string appVersion;
    private string stateVersion;
    private int bootNumber;

    private void Awake()
    {
        // Only the first line of each file is used, so anything after it is ignored.
        this.appVersion = VersionUtil.ReadFirstLineFromFileContents(appVersionFile.text);
        this.stateVersion = VersionUtil.ReadFirstLineFromFileContents(stateVersionFile.text);
        // The boot number is saved at once, so the next launch counts on from it.
        this.bootNumber = DetermineBootNumber();

        // Update boot number for next time
        PlayerPrefs.SetInt(BOOT_NUMBER_KEY, bootNumber);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The application version, as read from the application version file
    /// </summary>
    public static string AppVersion { get { return VersionUtil.Instance.appVersion; } }

    /// <summary>
    /// The state version, as read from the state version file
    /// </summary>
    public static string StateVersion { get { return VersionUtil.Instance.stateVersion; } }

    /// <summary>
    /// The boot number. Resets to 1 once it reaches 99,999,999
    /// </summary>
    public static int BootNumber { get { return VersionUtil.Instance.bootNumber; } }

    public static string ReadFirstLineFromFileContents(string zFileContents)
    {
        string firstLine = zFileContents;
        if (string.IsNullOrEmpty(firstLine))
        {
            return string.Empty;
        }

        // Stops at the first '\r' or '\n', so both "\r\n" and "\n" endings work; e.g. "abc\r\ndef"
        // gives "abc".
        int firstNewLine = firstLine.IndexOfAny(new char[] { '\r', '\n' });
        if (firstNewLine >= 0)
        {
            firstLine = firstLine.Substring(0, firstNewLine);
        }

        return firstLine;
    }

    // Loads the previous boot number from player prefs and returns it incremented.
    // If the boot number has reached 99,999,999, the boot number will be reset to 1.
    private int DetermineBootNumber()
    {
        // With the editor flag set, every editor launch uses the configured number instead of
        // counting on.
        if (Application.isEditor && resetBootNumberInEditor)
        {
            return this.editorResetBootNumber;
        }

        if (!PlayerPrefs.HasKey(BOOT_NUMBER_KEY))
        {
            return 1;
        }

        int oldBootNumber = PlayerPrefs.GetInt(BOOT_NUMBER_KEY);
        // E.g. a stored 5 gives 6; a stored 99,999,999 or more gives 1.
        if (oldBootNumber >= 99999999)
        {
            return 1;
        }

        return oldBootNumber + 1;
    }
}
