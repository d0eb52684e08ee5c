/*
 * The "Test UGC Share" cheat asks to share the first completed UGC creation, passing a fixed 100
 * by 100 rect at (50, 50). When there are no completed creations, it does nothing. The
 * EventProcessorSystem is looked up once, in Start.
 */
using System.Collections.ObjectModel;
using UnityEngine;

public class DebugShareUgcCheat : MonoBehaviour
{
	private EventProcessorSystem eventProcessor;

	private void Start()
	{
		eventProcessor = FindObjectOfType<EventProcessorSystem>();
		StaticCheatObject.RegisterForCheat("Test UGC Share", TriggerUgcShareCheat);
	}

	private void TriggerUgcShareCheat()
	{
		ReadOnlyCollection<UgcCompleteCreationState> completeCreations = SingletonMonoBehaviour<StateManager>.Instance.UGCState.CompleteCreations;
		if (completeCreations.Count > 0)
		{
			eventProcessor.ProcessRequest(new ShareCompleteUgcCreationRequest(completeCreations[0].UGCId, new Rect(50, 50, 100, 100)));
		}
	}
}
