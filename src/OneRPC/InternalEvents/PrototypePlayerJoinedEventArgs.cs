/// <summary>
/// Holds the details of a player joining (ids, slot, UDP port offset, previous id, local or network
/// type, and three identity strings) and routes itself to a OneRPCConsoleConnectivityWorker. The
/// constructor sets every value once, and the protected setters mean only subclasses can change
/// them later.
/// </summary>
public class PrototypePlayerJoinedEventArgs : PrototypeConnectivityEventArgs
{
    /// <summary>
    /// This nested enum is a separate type from PlayerJoinedGameEventArgs.ePlayerType, so
    /// converting between the two needs an explicit cast or mapping.
    /// </summary>
    public enum ePlayerType
    {
        LOCAL,
        NETWORK
    }


    #region Construction
    /// <summary>
    /// Arguments are stored without checks, in this order: player id, slot, port offset, old id,
    /// type, UUID, PSN id, display name.
    /// </summary>
    public PrototypePlayerJoinedEventArgs(int zPlayerId, int zSlotId, int zUDPPortOffset,int zOldPlayerId, ePlayerType zPlayerType, string zPlayerUUID, string zPlayerPSNID, string zDisplayName)
    {
        PlayerId = zPlayerId;
        PlayerType = zPlayerType;
        SlotId = zSlotId;
        UDPPortOffset = zUDPPortOffset;
        OldPlayerId = zOldPlayerId;
        PlayerUUID = zPlayerUUID;
        PlayerPSNID = zPlayerPSNID;
        DisplayName = zDisplayName;
    }
    #endregion

    public int PlayerId
    {
        get;
        protected set;
    }

    public int SlotId
    {
        get;
        protected set;
    }

    public int UDPPortOffset
    {
        get;
        protected set;
    }

    public int OldPlayerId
    {
        get;
        protected set;
    }

    public ePlayerType PlayerType
    {
        get;
        protected set;
    }

    public string PlayerUUID
    {
        get;
        protected set;
    }

    public string PlayerPSNID
    {
        get;
        protected set;
    }

    public string DisplayName
    {
        get;
        protected set;
    }

    #region Event Handshake
    public override void ConnectivityWorkerHandshake(OneRPCConsoleConnectivityWorker zWorker)
    {
        // Passing this makes overload resolution pick the worker's HandleEvent overload for this
        // exact type, so the worker gets the concrete type without a cast.
        zWorker.HandleEvent(this);
    }
    #endregion

}
