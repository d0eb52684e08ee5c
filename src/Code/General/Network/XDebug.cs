/// <summary>
/// Passes any message object straight to Unity's Debug.LogError.
/// </summary>
public static class XDebug
{
	public static void LogError(object zMessage)
	{
		UnityEngine.Debug.LogError(zMessage);
	}
}
