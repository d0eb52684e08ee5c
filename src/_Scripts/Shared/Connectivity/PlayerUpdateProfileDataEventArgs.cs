/// <summary>
/// Carries a player name, card id and portrait id for a profile update; note the constructor order
/// is name, card id, then portrait id.
/// </summary>
public class PlayerUpdateProfileDataEventArgs : ConsoleConnectivityEventArgs
{
    public PlayerUpdateProfileDataEventArgs( string zPlayerName, string zCardId, string zPortraitId )
    {
        PlayerName = zPlayerName;
        CardId = zCardId;
        PortraitId = zPortraitId;
    }

    public string PlayerName { get; private set; }
    public string PortraitId { get; private set; }
    public string CardId { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent( this );
    }
}
