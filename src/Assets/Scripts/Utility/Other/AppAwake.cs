using UnityEngine;

public class AppAwake : MonoBehaviour
{
	/// <summary>
	/// Nothing here sets the timeout back, so it lasts after this object is destroyed.
	/// </summary>
	void Start()
	{
		// stop screen from sleeping...
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
