/// <summary>
/// Turns party-game connection events into requests. A status change is forwarded only when it
/// differs from the status already held in app state. The overlay event opens or closes the
/// connection-status overlay according to its Open flag.
/// </summary>
public class PartyGameConnectionInputHandler : InputHandler
{
	public void HandleEvent(PartyGameChangeConnectionStatusEvent zE)
	{
		var currentStatus = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ConnectionState.Status;
		if(currentStatus == zE.Status)
		{
			return;
		}

		SystemInterface.ProcessRequest(new PartyGameSetConnectionStatusRequest(zE.Status));
	}

    public void HandleEvent(PartyGameManageConnectionOverlayEvent zE)
    {
        if (zE.Open)
        {
            SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.PARTY_GAME_CONNECTION_STATUS, null));
        }
        else
        {
            SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.PARTY_GAME_CONNECTION_STATUS));
        }
    }

}
