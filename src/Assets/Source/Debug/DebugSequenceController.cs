/*
 * Registers a cheat named after sequenceName that begins sequence if it is not already running.
 * Update then advances it by deltaTime each frame until HasFinished is true.
 */
using UnityEngine;

public class DebugSequenceController : MonoBehaviour
{
	public Sequence sequence;
	public string sequenceName;
	bool running = false;

	void Start()
	{
		StaticCheatObject.RegisterForCheat("Sam/StartSequence "+sequenceName, StartSequence);
	}

	private void StartSequence()
	{
		if (!sequence.IsRunning)
		{
			running = true;
			sequence.Begin();
		}
	}

	void Update()
	{
		if (running)
		{
			sequence.Advance(Time.deltaTime);

			if (sequence.HasFinished)
			{
				running = false;

			}


		}
	}
}
