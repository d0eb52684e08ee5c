/*
 * Busy-waits at the end of each Update so a frame takes about 1/targetFPS seconds; targetFPS is
 * raised to at least 5, and ms and seconds are public.
 */
using UnityEngine;

public class DebugSlowDown : MonoBehaviour
{
	[SerializeField]
	private int targetFPS;

	public int ms;
	public float seconds;

	public void Update()
	{
		if(targetFPS < 5)
		{
			targetFPS = 5;
		}

		float elapsed = Time.deltaTime;

		float timeExpected = 1.0f / (float) targetFPS;

		seconds = timeExpected - elapsed;
		ms = Mathf.RoundToInt( seconds * 1000.0f );

		// A DateTime tick is 100 ns, so 1 ms is 10000 ticks. For example, at 20 fps (50 ms) after
		// a 30 ms frame, the loop waits about 20 ms; if ms is zero or negative, it does not wait.
		// force caps the loop at ten million passes.
		long finishTime = System.DateTime.Now.Ticks + ms * 10000L;
		long curTime = System.DateTime.Now.Ticks;
		int force = 10000000;

		while(curTime < finishTime && force > 0 )
		{
			force--;
			curTime = System.DateTime.Now.Ticks;
		}

	}
}
