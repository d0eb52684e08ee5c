/*
 * Requests that change player details in a party game, each handing itself to a
 * PartyGamePlayerDetailsRequestProcessor so that the compile-time type of this selects the
 * ProcessRequest overload. A request carries its data, if any, from the constructor through
 * private-setter properties; the joined request is the largest, recording identity, slot, network
 * and display details together.
 */
using System;

public class PartyGameAssignPlayerIdRequest : PartyGameUpdatePlayerDetailsRequest
{
    public PartyGameAssignPlayerIdRequest(int zPlayerId) : base()
    {
        PlayerId = zPlayerId;
    }

    public int PlayerId { get; private set; }

    public override void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameAssignProfileTypeRequest : PartyGameUpdatePlayerDetailsRequest
{
    /// <summary>
    /// Stores the PlayerDetailState profile type enum as given.
    /// </summary>
    public PartyGameAssignProfileTypeRequest(PlayerDetailState.eProfileType zType) : base()
    {
        Type = zType;
    }

    public PlayerDetailState.eProfileType Type { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameClearProfileUgcAttachmentRequest : PartyGameUpdatePlayerDetailsRequest
{
    /// <summary>
    /// Payload-free; the class alone selects its overload.
    /// </summary>
    public PartyGameClearProfileUgcAttachmentRequest() : base() { }

    public sealed override void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGamePlayerJoinedRequest : PartyGameUpdatePlayerDetailsRequest
{
    #region Enums
    /// <summary>
    /// LOCAL is the first member, so it is the default value of eType.
    /// </summary>
    public enum eType
    {
        LOCAL,
        NETWORK,
    }
    #endregion

    /// <summary>
    /// Nine positional parameters, with adjacent ints (player, slot, port offset, old player) and
    /// strings: swapped arguments compile silently, so named arguments help; the body assigns them
    /// in a different order, which has no effect.
    /// </summary>
    public PartyGamePlayerJoinedRequest(eType zType, int zPlayerId, int zSlotId, int zUDPPortOffset, int zOldPlayerId, string zPlayerNetworkGUID, string zPlayerUUID, string zPlayerPSNID, string zDisplayName) : base()
    {
        Type = zType;
        PlayerId = zPlayerId;
        OldPlayerId = zOldPlayerId;
        PlayerPSNID = zPlayerPSNID;
        SlotId = zSlotId;
        UDPPortOffset = zUDPPortOffset;
        PlayerNetworkGUID = zPlayerNetworkGUID;
        PlayerUUID = zPlayerUUID;
        DisplayName = zDisplayName;
    }

    public eType Type { get; private set; }
    public int PlayerId { get; private set; }
    public int OldPlayerId { get; private set; }
    public int SlotId { get; private set; }
    public int UDPPortOffset { get; private set; }
    public string PlayerNetworkGUID { get; private set; }
    public string PlayerUUID { get; private set; }
    public string PlayerPSNID { get; private set; }
    public string DisplayName { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGamePlayerLeftRequest : PartyGameUpdatePlayerDetailsRequest
{
    /// <summary>
    /// Only the player ID is carried; nothing here checks that the ID belongs to a joined player.
    /// </summary>
    public PartyGamePlayerLeftRequest(int zPlayerId) : base()
    {
        PlayerId = zPlayerId;
    }

    public int PlayerId { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
