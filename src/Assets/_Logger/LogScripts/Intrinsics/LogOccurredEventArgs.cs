/*
 * Read-only record of one log message: its text, stack trace, type, id and frame, each set once in
 * the constructor.
 */
using System;
using UnityEngine;

public class LogOccurredEventArgs : EventArgs
{
    public LogOccurredEventArgs(string zLogString, string zStackTrace, LogType zLogType, ulong zID, ulong zFrame)
	{
		LogString = zLogString;
		StackTrace = zStackTrace;
		LogType = zLogType;
        ID = zID;
        Frame = zFrame;
	}
	
	public string LogString
	{
		get;
		private set;
	}
	
	public string StackTrace 
	{
		get;
		private set;
	}
	
	public LogType LogType
	{
		get;
		private set;
	}
    static public ulong IDPool = 0;
    public ulong ID
    {
        get;
        private set;
    }

    public ulong Frame
    {
        get;
        private set;
    }

    public static int Compare(LogOccurredEventArgs a, LogOccurredEventArgs b)
    {
        // The subtraction is done in ulong and then cast unchecked to int. Example: 5-3 gives 2,
        // while 3-5 wraps to 2^64-2, which casts to -2. Ascending order by id holds while two ids
        // differ by less than 2^31.
        return (int)(a.ID - b.ID);
    }
}
