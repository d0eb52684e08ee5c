/// <summary>
/// Holds one connection status that starts as NONE; it can be changed only through the
/// IWritablePartyGameConnectionState interface, while the public Status property is read-only.
/// </summary>
public class PartyGameConnectionState : IWritablePartyGameConnectionState
{
    private ePartyGameConnectionStatus status;

    public PartyGameConnectionState()
    {
        status = ePartyGameConnectionStatus.NONE;
    }

    ePartyGameConnectionStatus IWritablePartyGameConnectionState.Status
    {
        get
        {
            return status;
        }
        set
        {
            status = value;
        }
    }

    public ePartyGameConnectionStatus Status
    {
        get { return status; }
    }
}
