/*
 * Keeps the ordered list of player records for a game and answers lookups over it by player id,
 * slot, UUID, network GUID, local flag or index. Every lookup scans from the start and returns the
 * first match or null. The writable interface creates a record per slot or updates the one already
 * there, and removes records by player id. The public Add and Remove skip the slot check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class PlayerDetailsState : SaveableState, IWritablePlayerDetailsState
{
    [JsonProperty]
    private List<PlayerDetailState> playerDetailsState = new List<PlayerDetailState>();

    //--------------------------------------------------------------------------------------------
    public PlayerDetailsState()
	{
	}
	
	//--------------------------------------------------------------------------------------------
	public void SanityCheck()
	{
		// Counts records marked LOCAL. That is the default network state, so two freshly created
		// records not yet set to REMOTE already fail the assertion.
		int localPlayers=0;
		for( int index=0; index<playerDetailsState.Count; ++index )
		{
			if( playerDetailsState[index].PlayerNetworkState==PlayerDetailState.ePlayerNetworkState.LOCAL )
			{
				++localPlayers;
			}
		}
		
		Dbg.AssertMessage(localPlayers<2, "More than one local player!");
	}

    //--------------------------------------------------------------------------------------------
    public PlayerDetailState GetPlayerDetailState(int zPlayerId)
    {
        return (GetPlayerDetail(zPlayerId));
    }
    
    //--------------------------------------------------------------------------------------------
    public PlayerDetailState GetPlayerDetailStateFromSlotId(int zSlotId)
    {
        for (int index = 0; index < playerDetailsState.Count; ++index)
        {
            PlayerDetailState playerDetailState = playerDetailsState[index];
            if (playerDetailState.SlotId == zSlotId)
            {
                return (playerDetailState);
            }
        }

        // Null when no record uses the slot; if two records share a slot, the earlier one wins.
        return (null);
    }

	//--------------------------------------------------------------------------------------------
	public PlayerDetailState GetPlayerDetailStateFromUUID(string zUUID)
	{
		for( int index=0; index<playerDetailsState.Count; ++index )
		{
			PlayerDetailState playerDetailState=playerDetailsState[index];
			// String == compares ordinally and case-sensitively, and a null argument matches the
			// first record whose UUID is null.
			if( playerDetailState.PlayerUUID==zUUID )
			{
				return(playerDetailState);
			}
		}
		
		return(null);
	}

    //--------------------------------------------------------------------------------------------
    public List<PlayerDetailState> GetPlayerDetailStateCollection()
    {
        // Returns the live list, not a copy, so callers that add, remove or reorder entries change
        // this state directly.
        return (playerDetailsState);
    }

    //--------------------------------------------------------------------------------------------
    #region IWritablePlayerDetailsState implementation

    IWritablePlayerDetailState IWritablePlayerDetailsState.GetPlayerDetailState(int zPlayerId)
    {
        IWritablePlayerDetailState playerDetailState = GetPlayerDetail(zPlayerId);

        return (playerDetailState);
    }
    
    //--------------------------------------------------------------------------------------------
    void IWritablePlayerDetailsState.CreatePlayerDetailState(
		int zPlayerId, 
		int zSlotId, 
		string zPlayerNetworkGUID,
		string zPlayerUUID,
		string zPlayerPSNID,
		string zDisplayName )
    {
		// Keyed on slot, not player id. If slot 2 already holds player 5, creating player 7 in
		// slot 2 rewrites that record's ids, PSN name and display name. Its name, images, answer,
		// jokers, card id and network state stay, and its portrait keeps player id 5.
		PlayerDetailState playerDetailState = GetPlayerDetailStateFromSlotId(zSlotId);
        if( playerDetailState == null )
        {
            playerDetailState=new PlayerDetailState(zPlayerId, zSlotId, zPlayerNetworkGUID, zPlayerUUID, zPlayerPSNID);
            IWritablePlayerDetailState writablePlayerDetailState=playerDetailState;
            // Both images start with no texture, so HasTexture is false for each.
            writablePlayerDetailState.PlayerPortrait.TextureId=String.Empty;
            writablePlayerDetailState.PlayerDrawing.TextureId=String.Empty;
			writablePlayerDetailState.DisplayName=zDisplayName;
            
            playerDetailsState.Add(playerDetailState);
        }
        else
        {
            IWritablePlayerDetailState writablePlayerDetailState=playerDetailState;
            writablePlayerDetailState.PlayerId = zPlayerId;
            // Writes back the slot the record was found by, so the slot does not change.
            writablePlayerDetailState.SlotId = zSlotId;
            writablePlayerDetailState.PlayerNetworkGUID = zPlayerNetworkGUID;
            writablePlayerDetailState.PlayerUUID = zPlayerUUID;
            writablePlayerDetailState.PsnName = zPlayerPSNID;
			writablePlayerDetailState.DisplayName=zDisplayName;
        }
    }
    
    //--------------------------------------------------------------------------------------------
    void IWritablePlayerDetailsState.RemovePlayerDetailState(int zPlayerId)
    {
        // Removes only the first record with this id; nothing happens if there is none.
        PlayerDetailState playerDetailState = GetPlayerDetail(zPlayerId);
        if( playerDetailState!=null )
        {
            playerDetailsState.Remove(playerDetailState);
        }
    }
	#endregion

	//--------------------------------------------------------------------------------------------
	public PlayerDetailState GetLocalPlayer()
    {
        // The first LOCAL record in list order, or null when there is none.
        for (int index = 0; index < playerDetailsState.Count; ++index)
        {
            PlayerDetailState playerDetailState = playerDetailsState[index];
            if (playerDetailState.PlayerNetworkState == PlayerDetailState.ePlayerNetworkState.LOCAL)
            {
                return (playerDetailState);
            }
        }

        return (null);
    }

	//--------------------------------------------------------------------------------------------
	public int GetNumPlayers()
	{
		return(playerDetailsState.Count);
	}

	//--------------------------------------------------------------------------------------------
	public PlayerDetailState GetPlayerDetailStateAtIndex( int zIndex )
	{
		// An index below 0 or at least GetNumPlayers() makes the list throw
		// ArgumentOutOfRangeException.
		return(playerDetailsState[zIndex]);
	}

	//--------------------------------------------------------------------------------------------
	public PlayerDetailState GetPlayerDetailStateFromNetworkGUID( string zNetworkGUID )
	{
		for( int index=0; index<playerDetailsState.Count; ++index )
		{
			PlayerDetailState playerDetailState=playerDetailsState[index];
			if( playerDetailState.PlayerNetworkGUID==zNetworkGUID )
			{
				return(playerDetailState);
			}
		}
		
		return(null);
	}

	//--------------------------------------------------------------------------------------------
	public void AddPlayerDetailState( PlayerDetailState zState )
	{
		// There is no duplicate or slot check, unlike CreatePlayerDetailState, so the same object
		// or slot can appear twice.
		playerDetailsState.Add(zState);
	}

	//--------------------------------------------------------------------------------------------
	public void RemovePlayerDetailState( PlayerDetailState zState )
	{
		// Removes the first occurrence; does nothing when the object is absent.
		playerDetailsState.Remove(zState);
	}

    //--------------------------------------------------------------------------------------------
    private PlayerDetailState GetPlayerDetail(int zPlayerId)
    {
        // Shared by both GetPlayerDetailState versions and RemovePlayerDetailState; returns the
        // first match or null.
        for (int index = 0; index < playerDetailsState.Count; ++index)
        {
            PlayerDetailState playerDetailState = playerDetailsState[index];
            if (playerDetailState.PlayerId == zPlayerId)
            {
                return (playerDetailState);
            }
        }

        return (null);
    }
}
