/// <summary>
/// Describes a player joining, with ids, slot, UDP port offset, local or network type, a network
/// GUID and identity strings. It reaches ConsoleConnectivityInputHandler through this type's
/// overload.
/// </summary>
public class PlayerJoinedGameEventArgs : ConsoleConnectivityEventArgs
{
    /// <summary>
    /// A distinct type from PrototypePlayerJoinedEventArgs.ePlayerType; mapping between the two
    /// needs an explicit cast or conversion.
    /// </summary>
    public enum ePlayerType
    {
        LOCAL,
        NETWORK
    }

    /// <summary>
    /// zPlayerIndex is stored as PlayerId. Unlike the prototype version, this constructor takes an
    /// extra zPlayerNetworkGUID before zPlayerUUID, so argument positions differ.
    /// </summary>
    public PlayerJoinedGameEventArgs (int zPlayerIndex, int zSlotId, int zUDPPortOffset, int zOldPlayerId, ePlayerType zType, string zPlayerNetworkGUID, string zPlayerUUID, string zPlayerPSNID, string zDisplayName)
    {
        PlayerId = zPlayerIndex;
        OldPlayerId = zOldPlayerId;
        UDPPortOffset = zUDPPortOffset;
        SlotId = zSlotId;
        Type = zType;
        PlayerNetworkGUID = zPlayerNetworkGUID;
        PlayerUUID = zPlayerUUID;
        PlayerPSNID = zPlayerPSNID;
        DisplayName = zDisplayName;
    }

    public ePlayerType Type { get; private set; }
    public int PlayerId { get; private set; }
    public int OldPlayerId { get; private set; }
    public int SlotId { get; private set; }
    public int UDPPortOffset { get; private set; }
    public string PlayerNetworkGUID { get; private set; }
    public string PlayerUUID { get; private set; }
    public string PlayerPSNID { get; private set; }
    public string DisplayName { get; private set; }

    public override void PerformInputHandlerHandshake (ConsoleConnectivityInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }


}
