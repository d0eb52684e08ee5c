/// <summary>
/// Holds a discovered console's name, IP address and running-app string, each set only by the
/// constructor, which takes the name first.
/// </summary>
public class AvailableConsole
{
	public AvailableConsole(string consoleName, string ipAddress, string runningApp)
	{
		IPAddress = ipAddress;
		ConsoleName = consoleName;
		RunningApp = runningApp;
	}

	public string IPAddress
	{
		get;
		private set;
	}

	public string ConsoleName
	{
		get;
		private set;
	}

	public string RunningApp
	{
		get;
		private set;
	}
}
