/*
 * Loads accepted app names from a text asset, one per line, and reports whether a given name is
 * among them. Start registers this instance as the singleton and then loads the list. Until Start
 * runs, IsRunningApp returns false and PS4AppName has no entry to return.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConsoleConnectivityDataSingleton : SingletonMonoBehaviour<ConsoleConnectivityDataSingleton>
{
	[SerializeField]
	private TextAsset file;

	private List<string> possibleAppNames = new List<string>();

	public string PS4AppName
	{
		// The first non-blank line of the file; an empty list makes this index throw.
		get { return this.possibleAppNames[0]; }
	}

	////////////////////
	// INIT
	////////////////////

	private void Start()
	{
		SingletonMonoBehaviour<ConsoleConnectivityDataSingleton>.instance = this;

		LoadFile();
	}

	private void LoadFile()
	{
		string fileData = this.file.text;
		// Splitting on '\n' alone leaves any '\r' on each line, which the Trim below removes.
		string[] lines = fileData.Split('\n');
		for( int i = 0 ; i < lines.Length ; ++i )
        {
			string line = lines[i];
			if (string.IsNullOrEmpty(line))
			{
				continue;
			}

			// Whitespace-only lines become empty after trimming and are skipped by the next check.
			line = line.Trim();

			if (string.IsNullOrEmpty(line))
			{
				continue;
			}

			this.possibleAppNames.Add(line);
		}
	}

	////////////////////////////////////
	// FUNCTIONALITY
	////////////////////////////////////

	public bool IsRunningApp(string zAppName)
	{
		for (int i = 0; i < possibleAppNames.Count; i++)
		{
			// An ordinal comparison needs an exact, case-sensitive match.
			if (string.CompareOrdinal(zAppName, possibleAppNames[i]) == 0)
			{
				return true;
			}
			else if (zAppName == possibleAppNames[i])
			{
				return true;
			}
		}

		return false;
	}
}
