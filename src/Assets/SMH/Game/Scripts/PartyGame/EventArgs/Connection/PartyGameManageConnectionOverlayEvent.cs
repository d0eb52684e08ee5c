/*
 * Asks for the connection status overlay to be opened or closed, according to Open, and carries
 * the current status. Its handshake reaches the connection input handler's matching HandleEvent
 * overload.
 */
using JetBrains.Annotations;
using UnityEngine.Assertions;

public class PartyGameManageConnectionOverlayEvent : PartyGameConnectionEventArgs
{
    public PartyGameManageConnectionOverlayEvent(ePartyGameConnectionStatus zStatus, bool zOpen)
    {
        Status = zStatus;
        Open = zOpen;
    }

    public ePartyGameConnectionStatus Status { get; private set; }
    public bool Open { get; private set; }

    public override void PerformInputHandlerHandshake(PartyGameConnectionInputHandler zInputHandler) { zInputHandler.HandleEvent(this); }
}
