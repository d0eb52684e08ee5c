/*
 * Each frame, keeps the connection status overlay in step with game state by raising events rather
 * than opening the overlay directly. The overlay should be open only during a party game, with
 * connection status BAD, and while the options overlay is not open in full-screen mode. An event
 * is raised only when that condition differs from whether the overlay is currently open.
 */
using UnityEngine;
using JetBrains.Annotations;

public class PartyGameConnectionWorker : MonoBehaviour 
{

	private WrappedEvent<PartyGameConnectionEventArgs> connectionInputEvent = new WrappedEvent<PartyGameConnectionEventArgs>();
	public IListenableEvent<PartyGameConnectionEventArgs> ConnectionInputEvent
	{
		get { return connectionInputEvent; }
	}

	private void Update ()
    {

		bool hasOpenStatus = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.PARTY_GAME_CONNECTION_STATUS);
		bool fullScreen = false;

		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.OPTIONS))
		{
			OptionsOverlayState optionsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.OPTIONS) as OptionsOverlayState;
			fullScreen = optionsState.Mode == OptionsOverlayState.eMode.FULL_SCREEN;
		}

		bool inPG = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame();
		bool shouldBeOpen = !fullScreen && SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ConnectionState.Status == ePartyGameConnectionStatus.BAD && inPG;

		// If the overlay's open state has not changed by the next frame, the same event is raised
		// again.
		if (!hasOpenStatus && shouldBeOpen)
		{
			connectionInputEvent.Trigger(new PartyGameManageConnectionOverlayEvent(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ConnectionState.Status, true));
		}
		else if (hasOpenStatus && !shouldBeOpen)
		{
			connectionInputEvent.Trigger(new PartyGameManageConnectionOverlayEvent(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ConnectionState.Status, false));
		}
	}
}
