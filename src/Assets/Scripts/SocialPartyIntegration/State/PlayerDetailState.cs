/*
 * Records one player in the party: the player, slot, network and UUID ids, names, portrait and
 * drawing images, local or remote network state, typed answer, jokers left and card id. Every
 * field is saved as JSON. Public getters only read, and the explicit IWritablePlayerDetailState
 * implementation writes. PlayerDetailsState creates and updates these records by slot and looks
 * them up by any of the ids.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class PlayerDetailState : SaveableState, IWritablePlayerDetailState
{
    /// <summary>
    /// LOCAL is 0, the default, so a record is LOCAL until something sets REMOTE through the
    /// writable interface; the constructor does not set it.
    /// </summary>
    public enum ePlayerNetworkState
    {
        LOCAL = 0,
        REMOTE
    }

    /// <summary>
    /// PARTY_USER and None are aliases for EXISTING, all with value 0, and GUEST is 1. Comparisons
    /// cannot tell the aliases apart, and .NET does not define which of the three names
    /// Enum.ToString returns for 0.
    /// </summary>
    public enum eProfileType
    {
        EXISTING,
        GUEST,
        PARTY_USER = EXISTING,
        None = EXISTING,
    }

    [JsonProperty]
    private String name;
    [JsonProperty]
    private String psnName;
    [JsonProperty]
    private int playerId;
    [JsonProperty]
    private int slotId;
    [JsonProperty]
    private String playerNetworkGUID;
    [JsonProperty]
    private PlayerImageState playerPortrait;
    [JsonProperty]
    private PlayerImageState playerDrawing;
    [JsonProperty]
    private ePlayerNetworkState playerNetworkState;
    [JsonProperty]
    private String answerTextEntry;
    /// <summary>
    /// Not set by the constructor, so it starts at 0.
    /// </summary>
    [JsonProperty]
    private int jokersRemaining;
    [JsonProperty]
    private String cardId;
    [JsonProperty]
    private string playerUUID;
    [JsonProperty]
    private string displayName;

    //--------------------------------------------------------------------------------------------
    public PlayerDetailState(
        int zPlayerId, 
        int zSlotId, 
        String zPlayerNetworkGUID,
        string zPlayerUUID,
        string zPlayerPSNID)
    {
        // name is not assigned here, so it stays null until set; playerNetworkState stays LOCAL
        // and jokersRemaining stays 0.
        playerId = zPlayerId;
        slotId = zSlotId;
        playerNetworkGUID = zPlayerNetworkGUID;
        playerUUID=zPlayerUUID;
        // Each image copies playerId now; changing PlayerId later through the interface does not
        // update the id stored in the portrait or drawing.
        playerPortrait = new PlayerImageState( playerId );
        playerDrawing = new PlayerImageState( playerId );
        // The answer, card id and display name start empty rather than null, unlike name.
        answerTextEntry = String.Empty;
        cardId=String.Empty;
        // The PSN id parameter fills psnName, not name or displayName.
        psnName=zPlayerPSNID;
		displayName=String.Empty;
    }

    //--------------------------------------------------------------------------------------------
    public string Name
    {
        get
        {
            return name;
        }
    }

    //--------------------------------------------------------------------------------------------
    public string PsnName
    {
        get
        {
            return psnName;
        }
    }

    //--------------------------------------------------------------------------------------------
    public int PlayerId
    {
        get
        {
            return (playerId);
        }
    }
	
	//--------------------------------------------------------------------------------------------
	public int SlotId
	{
		get
        {
            return(slotId);
		}
	}

    //--------------------------------------------------------------------------------------------
    public PlayerImageState PlayerPortrait
    {
        get
        {
            // Returns the live image object, whose texture id can be changed through
            // IWritableImageState without going through this class.
            return (playerPortrait);
        }
    }

    //--------------------------------------------------------------------------------------------
    public PlayerImageState PlayerDrawing
    {
        get
        {
            return (playerDrawing);
        }
    }

    //--------------------------------------------------------------------------------------------
    public ePlayerNetworkState PlayerNetworkState
    {
        get
        {
            return(playerNetworkState);
        }
    }

    //--------------------------------------------------------------------------------------------
    public String PlayerNetworkGUID
    {
        get
        {
            return (playerNetworkGUID);
        }
    }

    //--------------------------------------------------------------------------------------------
    public String AnswerTextEntry
    {
        get
        {
            return (answerTextEntry);
        }
    }

    //--------------------------------------------------------------------------------------------
    public string PlayerUUID
    {
    	get
        {
            return (playerUUID);
        }
    }

	//--------------------------------------------------------------------------------------------
	public string DisplayName
	{
		get
        {
            return displayName;
		}
	}
	
	//--------------------------------------------------------------------------------------------
	public int JokersRemaining
	{
		get
		{
			return(jokersRemaining);
		}
	}

	//--------------------------------------------------------------------------------------------
	public string CardId
	{
		get
		{
			return(cardId);
		}
	}

    #region IWritablePlayerDetailState implementation

    //--------------------------------------------------------------------------------------------
    string IWritablePlayerDetailState.Name
    {
        get
        {
            return (name);
        }

        set
        {
            name = value;
        }
    }

    //--------------------------------------------------------------------------------------------
    string IWritablePlayerDetailState.PsnName
    {
        get
        {
            return (psnName);
        }

        set
        {
            psnName = value;
        }
    }

    //--------------------------------------------------------------------------------------------
    IWritablePlayerImageState IWritablePlayerDetailState.PlayerPortrait
    {
        get
        {
            return(playerPortrait);
        }

        set
        {
            // The setter accepts any IWritablePlayerImageState but keeps it only if it is a
            // PlayerImageState; any other implementation is stored as null, just like a null
            // value.
            playerPortrait=(value as PlayerImageState);
        }
    }

    //--------------------------------------------------------------------------------------------
    IWritablePlayerImageState IWritablePlayerDetailState.PlayerDrawing
    {
        get
        {
            return (playerDrawing);
        }

        set
        {
            // Same as the portrait setter: a value that is not a PlayerImageState becomes null.
            playerDrawing=(value as PlayerImageState);
        }
    }

    //--------------------------------------------------------------------------------------------
    ePlayerNetworkState IWritablePlayerDetailState.PlayerNetworkState
    {
        get
        {
            return(playerNetworkState);
        }

        set
        {
            playerNetworkState=value;
        }
    }

    //--------------------------------------------------------------------------------------------
	int IWritablePlayerDetailState.SlotId
	{
		get
        {
            return (slotId);
		}
		
		set
        {
            // Changing the slot changes which record PlayerDetailsState finds by slot, and its
            // create-or-update step keys on this value.
            slotId=value;
		}
	}

    //--------------------------------------------------------------------------------------------
    String IWritablePlayerDetailState.PlayerNetworkGUID
    {
        get
        {
            return (playerNetworkGUID);
        }

        set
        {
            playerNetworkGUID = value;
        }
    }

    //--------------------------------------------------------------------------------------------
    int IWritablePlayerDetailState.PlayerId
    {
        get
        {
            return(playerId);
		}

		set
        {
            // Does not carry over to playerPortrait or playerDrawing, which keep their own player
            // id.
            playerId=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	String IWritablePlayerDetailState.AnswerTextEntry
	{
		get
        {
            return(answerTextEntry);
		}
		
		set
        {
            answerTextEntry=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	int IWritablePlayerDetailState.JokersRemaining
	{
		get
		{
			return(jokersRemaining);
		}
	
		set
		{
			// There is no range check, so any int, including a negative one, is stored.
			jokersRemaining=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	String IWritablePlayerDetailState.CardId
	{
		get
		{
			return(cardId);
		}
	
		set
		{
			cardId=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	String IWritablePlayerDetailState.PlayerUUID
	{
    	get
        {
            return (playerUUID);
        }

		set
        {
            playerUUID = value;
		}
	}

	//--------------------------------------------------------------------------------------------
	String IWritablePlayerDetailState.DisplayName
	{
		get
        {
            return (displayName);
		}

		set
        {
            displayName=value;
		}
	}
    #endregion
}
