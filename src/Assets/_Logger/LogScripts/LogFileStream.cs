/*
 * Singleton created on first read of Instance. Initialise runs once, guarded by a flag. It names
 * the log file from the current time's ticks inside a LOGS folder under the persistent data path,
 * calls OpenFile and prints the full path to the Unity console.
 */
using UnityEngine;
using System.IO;

public class LogFileStream
{
	private const string NEWLINE = "\n---\n";
	private const string LOG_DIRECTORY = "/LOGS";
	private const string FILENAME = "logFile";
	private const string EXTENSION = ".logFile";
	private const string UNDERSCORE = "_";

	private static LogFileStream instance;
	
	private string fileName = string.Empty;

	private bool initialised = false;

	public LogFileStream()
	{
		
	}
	
	public static LogFileStream Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new LogFileStream();
                instance.Initialise();
			}
			return instance;
		}
	}

	private string FullFilePath
	{
		get {
			// The path is joined with "/" whatever the platform.
			return LogFilePath+"/"+fileName;
		}
	}

	public static string LogFilePath
	{
		get
		{
			return Application.persistentDataPath+LOG_DIRECTORY;		
		}
	}

    public static string NowFileName
    {
        get
        {
            System.DateTime dt = System.DateTime.Now;
            // Example: ticks 638000000000000000 give "logFile638000000000000000.logFile".
            string nameString = FILENAME + dt.Ticks + EXTENSION;
            return nameString;
        }
	}

	private void Initialise()
	{
		if(initialised)
			return;
		
		initialised = true;

		instance = this;
		fileName = NowFileName;
		OpenFile();
	    Debug.Log("Open file log: " + FullFilePath);
	}

	public static void Log(string zString)
	{
	}

	private void OpenFile()
	{
		
	}

	/// <summary>
	/// Creates LogFilePath if it is absent. Initialise does not call this.
	/// </summary>
	public static void CheckDirectory()
	{
		if (!Directory.Exists(LogFilePath))
		{
			Directory.CreateDirectory(LogFilePath);
		}
	}

	private void OnApplicationQuit()
	{
		CloseFile();
		instance = null;
	}
	
	private void OnDisable()
	{
		CloseFile();
		instance = null;
	}
	
	private void OnDestroy()
	{
		CloseFile();
		instance = null;
	}
	
	private void CloseFile()
	{
		
	}

	private void LogInternal(string zString)
	{
		
	}
}
