/// <summary>
/// Per-player detail states keyed by integer player id. An entry is created from raw fields or
/// added as an object, and removed either by id or by object.
/// </summary>
public interface IWritablePlayerDetailsState
{
    IWritablePlayerDetailState GetPlayerDetailState(int zPlayerId);
    void CreatePlayerDetailState(int zPlayerId, int zSlotId, string zPlayerNetworkGUID, string zPlayerUUID, string zPlayerPSNID, string zPlayerName);
    void RemovePlayerDetailState(int zPlayerId);

    void AddPlayerDetailState(PlayerDetailState zState);
    void RemovePlayerDetailState(PlayerDetailState zState);
}
