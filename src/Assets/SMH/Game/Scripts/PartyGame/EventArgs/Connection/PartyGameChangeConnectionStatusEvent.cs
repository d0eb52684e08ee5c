/*
 * Carries a new party game connection status. Its handshake passes itself to the connection input
 * handler's HandleEvent overload for this type.
 */
using JetBrains.Annotations;
using UnityEngine.Assertions;

public class PartyGameChangeConnectionStatusEvent : PartyGameConnectionEventArgs
{
    public PartyGameChangeConnectionStatusEvent(ePartyGameConnectionStatus zStatus)
    {
        Status = zStatus;
    }

    public ePartyGameConnectionStatus Status { get; private set; }

    public override void PerformInputHandlerHandshake(PartyGameConnectionInputHandler zInputHandler) { zInputHandler.HandleEvent(this); }
}
