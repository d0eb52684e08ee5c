/*
 * Prepares the joker area's two slide transitions before the first refresh, initialising the one
 * from the player with false and the one toward the server with true.
 */
using UnityEngine;

public class ChoosePlayerAnswerJokerAreaView : MonoBehaviour
{
	[SerializeField]
	private DebugSlideTransition transitionFromPlayer;

	[SerializeField]
	private DebugSlideTransition transitionToServer;

	public void BeforeFirstRefresh()
	{
		transitionFromPlayer.Initialise(false);
		transitionToServer.Initialise(true);
	}
}
