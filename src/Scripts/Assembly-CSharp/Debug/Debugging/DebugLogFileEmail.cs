/*
 * Adds tester cheat menu entries to save or email the file log. Each action builds a new file-log
 * output context, calls Live on it, runs Save or Email, and drops the reference.
 */
using UnityEngine;

public class DebugLogFileEmail : MonoBehaviour
{
	SmartLogOutputContext context;

	void Start ()
	{
		StaticCheatObject.RegisterForCheat("Tester/Email Log", EmailLog);
		StaticCheatObject.RegisterForCheat("Tester/Save Log", SaveLog);
	}

	void SaveLog()
	{
		context = new SmartLogOutputContext(SmartLogOutputContext.eLogType.FILE_LOG);
		context.Live();

		context.Save();
		context = null;
	}

	void EmailLog()
	{
		context = new SmartLogOutputContext(SmartLogOutputContext.eLogType.FILE_LOG);
		context.Live();

		context.Email();
	
		context = null;
	}
}
