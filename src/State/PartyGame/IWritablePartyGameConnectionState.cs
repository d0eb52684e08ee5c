/// <summary>
/// Holds the party game's connection status, which can be read and written.
/// </summary>
public interface IWritablePartyGameConnectionState
{
    ePartyGameConnectionStatus Status
    {
        get;
        set;
    }
}
