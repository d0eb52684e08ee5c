/*
 * Applies per-player changes to two player lists in the StateManager's writable party-game state:
 * the current players and the old players kept from earlier play. Players who leave move from the
 * current list to the old one, and joins or reinstatements move entries back, matched by slot id.
 * Most setters look a player up by id and return quietly when it is missing; the portrait, slot
 * and id setters use the lookup result directly. Texture storage and debug saves go through the
 * DebugTextureProvider and DebugGameDataSaveAndLoad singletons.
 */
using System;
using System.Linq;

public class PlayerDetailsController
{
    public PlayerDetailsController()
    {
        // no op
    }

    public void CreatePlayerDetailState(int zPlayerId, int zSlotId, string zPlayerNetworkGUID, string zPlayerUUID, string zPlayerPSNID, string zDisplayName)
    {
        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;
        // A returning player is matched in the old list by slot id, not by player id. The
        // reinstated entry then takes the new player id and network details below.
        PlayerDetailState stateToReinstate = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.OldPlayerDetailsState.GetPlayerDetailStateFromSlotId(zSlotId);

        if (stateToReinstate != null)
        {
            // Player was found from a previous session, make them a current player
            IWritablePlayerDetailsState oldPlayerDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.OldPlayerDetailsState;
            // Removed from the old list before being added to the current one, so the same entry
            // object is not held in both.
            oldPlayerDetailsState.RemovePlayerDetailState(stateToReinstate);

            IWritablePlayerDetailState pdsToReinstate = stateToReinstate as IWritablePlayerDetailState;
            pdsToReinstate.PlayerId = zPlayerId;
            pdsToReinstate.PlayerNetworkGUID = zPlayerNetworkGUID;
            pdsToReinstate.PlayerUUID = zPlayerUUID;
            pdsToReinstate.PsnName = zPlayerPSNID;
            // Fields not set here, such as name, card id and portrait, carry over from the earlier
            // session.
            pdsToReinstate.DisplayName = zDisplayName;

            playersDetailsState.AddPlayerDetailState(stateToReinstate);
        }
        else
        {
            // No stored entry for this slot, so a new one is created. A slot of -1 matches only an
            // old entry that also has slot -1.
            playersDetailsState.CreatePlayerDetailState(zPlayerId, zSlotId, zPlayerNetworkGUID, zPlayerUUID, zPlayerPSNID, zDisplayName);
        }
    }

    public void SetPlayerPortrait(int zPlayerId, string zImageId, TextureHolder zPlayerPortrait)
    {
        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;

        IWritablePlayerDetailState playerDetailState = playersDetailsState.GetPlayerDetailState(zPlayerId);

        IWritablePlayerImageState portraitToSet = playerDetailState.PlayerPortrait;

        // The id goes on the entry first, then the texture is stored and saved under that same id,
        // so the entry and the texture store share the key.
        portraitToSet.TextureId = zImageId;

        SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreTexture(zPlayerPortrait, zImageId, false);

        SingletonMonoBehaviour<DebugTextureProvider>.Instance.SaveImage(zImageId);
    }

    public void ClearPlayerPortrait(int zPlayerId)
    {
        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;

        IWritablePlayerDetailState playerDetailState = playersDetailsState.GetPlayerDetailState(zPlayerId);

        IWritablePlayerImageState portraitToClear = playerDetailState.PlayerPortrait;

        // The old id is captured before blanking, because it is needed to schedule the texture
        // removal.
        string storedImageId = portraitToClear.TextureId;
        portraitToClear.TextureId = String.Empty;

        // Removal goes through DelayedRemoveTexture rather than RemoveTexture, so the texture is
        // not dropped at once.
        SingletonMonoBehaviour<DebugTextureProvider>.Instance.DelayedRemoveTexture(storedImageId, 60, true);

        // The saved portrait id is blanked whichever player was cleared.
        SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance.SavePortraitID(String.Empty);
    }

    public void SetPlayerTextEntry(int zPlayerId, string zPlayerTextEntry)
    {
        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;

        IWritablePlayerDetailState playerDetailState = playersDetailsState.GetPlayerDetailState(zPlayerId);

        // Text entries for unknown players are dropped silently.
        if (playerDetailState == null)
        {
            return;
        }

        playerDetailState.AnswerTextEntry = zPlayerTextEntry;
    }

    public void RemovePlayer(int zPlayerId)
    {
        PlayerDetailState playerDetailState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState.GetPlayerDetailState(zPlayerId);

        if (playerDetailState == null)
        {
            return;
        }

        // The same entry object moves from the current list to the old list with all its fields,
        // ready to be reinstated by slot later.
        IWritablePlayerDetailsState currentPlayersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;
        currentPlayersDetailsState.RemovePlayerDetailState(zPlayerId);

        IWritablePlayerDetailsState oldPlayersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.OldPlayerDetailsState;
        oldPlayersDetailsState.AddPlayerDetailState(playerDetailState);

        PlayerImageState portrait = playerDetailState.PlayerPortrait;

        // The portrait is saved to file only when the entry has a portrait object. Its texture id
        // is passed as stored, even if empty.
        if (portrait != null)
        {
            SingletonMonoBehaviour<DebugTextureProvider>.Instance.SaveImageToFile(portrait.TextureId);
        }
    }

    public void SetPlayerNetworkState(int zPlayerId, PlayerDetailState.ePlayerNetworkState zPlayerNetworkState)
    {
        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;

        IWritablePlayerDetailState playerDetailState = playersDetailsState.GetPlayerDetailState(zPlayerId);

        if (playerDetailState == null)
        {
            return;
        }

        playerDetailState.PlayerNetworkState = zPlayerNetworkState;
    }

    public void SetPlayerSlotId(int zPlayerId, int zSlotId)
    {
        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;

        IWritablePlayerDetailState playerDetailState = playersDetailsState.GetPlayerDetailState(zPlayerId);

        // The entry is used without a null check, so zPlayerId must be in the current list.
        playerDetailState.SlotId = zSlotId;
    }

    public void SetPlayerPlayerId(int zOldPlayerId, int zNewPlayerId)
    {
        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;

        IWritablePlayerDetailState playerDetailState = playersDetailsState.GetPlayerDetailState(zOldPlayerId);

        // Re-keys an entry. It is looked up by the old id, which must exist, so callers change
        // dependent lookups only after this.
        playerDetailState.PlayerId = zNewPlayerId;
    }

    public void SetPlayerName(int zPlayerId, string zName)
    {
        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;

        IWritablePlayerDetailState playerDetailState = playersDetailsState.GetPlayerDetailState(zPlayerId);

        // The debug save below runs even when no entry was found, as long as the id matches
        // LocalPlayerId.
        if (playerDetailState != null)
        {
            playerDetailState.Name = zName;
        }

        // DEBUG - save local player name
        if (zPlayerId == SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerId)
        {
            SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance.SaveLocalPlayerName();
        }
    }

    public void SetPlayerDisplayName(int zPlayerId, string zDisplayName)
    {
        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;

        IWritablePlayerDetailState playerDetailState = playersDetailsState.GetPlayerDetailState(zPlayerId);

        if (playerDetailState != null)
        {
            playerDetailState.DisplayName = zDisplayName;
        }
    }

    public void SetPlayerUUID(int zPlayerId, string zUUID)
    {
        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;

        IWritablePlayerDetailState playerDetailState = playersDetailsState.GetPlayerDetailState(zPlayerId);

        if (playerDetailState != null)
        {
            playerDetailState.PlayerUUID = zUUID;
        }
    }

    public void SetPlayerPsnName(int zPlayerId, string zPsnName)
    {
        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;

        IWritablePlayerDetailState playerDetailState = playersDetailsState.GetPlayerDetailState(zPlayerId);

        if (playerDetailState != null)
        {
            playerDetailState.PsnName = zPsnName;
        }
    }

    public void SetJokersRemainingPlayerDetailState(int zPlayerId, int zJokersRemaining)
    {
        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;

        IWritablePlayerDetailState playerDetailState = playersDetailsState.GetPlayerDetailState(zPlayerId);

        if (playerDetailState != null)
        {
            playerDetailState.JokersRemaining = zJokersRemaining;
        }
    }

    public void SetPlayerCardId(int zPlayerId, string zCardId)
    {
        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;

        IWritablePlayerDetailState playerDetailState = playersDetailsState.GetPlayerDetailState(zPlayerId);

        // The card-id save below runs for any player id, found or not.
        if (playerDetailState != null)
        {
            playerDetailState.CardId = zCardId;
        }

        // DEBUG - save current card ID
        SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance.SaveCardId();
    }

    public void ReinstatePlayerDetailState(PlayerDetailState zState)
    {
        // Any entry holding the same slot is cleared from both lists first, then zState is added
        // to the current list in its place.
        RemoveOldState(zState);

        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;
        playersDetailsState.AddPlayerDetailState(zState);
    }

    public void ReinstatePlayerDetailStateDisconnected(PlayerDetailState zState)
    {
        // Same clearing as above, but the entry goes to the old list, where
        // CreatePlayerDetailState can reinstate it when its slot joins again.
        RemoveOldState(zState);

        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.OldPlayerDetailsState;
        playersDetailsState.AddPlayerDetailState(zState);
    }

    private void RemoveOldState(PlayerDetailState zState)
    {
        IWritablePlayerDetailsState playersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.CurrentPlayerDetailsState;

        // At most one entry per list is removed: the one the slot lookup returns.
        PlayerDetailState stateToRemove = (playersDetailsState as PlayerDetailsState).GetPlayerDetailStateFromSlotId(zState.SlotId);

        if (stateToRemove != null)
        {
            // The current list removes by player id, taken from the entry found by slot.
            playersDetailsState.RemovePlayerDetailState(stateToRemove.PlayerId);
        }

        IWritablePlayerDetailsState oldPlayersDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState.OldPlayerDetailsState;
        stateToRemove = (oldPlayersDetailsState as PlayerDetailsState).GetPlayerDetailStateFromSlotId(zState.SlotId);

        if (stateToRemove != null)
        {
            oldPlayersDetailsState.RemovePlayerDetailState(stateToRemove.PlayerId);
        }
    }
}
