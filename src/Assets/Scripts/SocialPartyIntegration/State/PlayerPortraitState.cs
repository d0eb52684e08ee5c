/*
 * Pairs a player id with a portrait texture held in memory. Nothing is saved, since there are no
 * JSON attributes and no SaveableState base. Reads go through the public getters and writes
 * through IWritablePlayerPortraitState.
 */
using UnityEngine;

//--------------------------------------------------------------------------------------------
//	PlayerPortraitState keeps the portrait details for a player
//	
//------------------------------------------------------------------------------------------------

public class PlayerPortraitState : IWritablePlayerPortraitState
{
    private int playerId;
    /// <summary>
    /// Null until set through the writable interface; the Texture2D reference is kept as given.
    /// </summary>
    private Texture2D texturePortrait;

    public PlayerPortraitState(int zPlayerId)
    {
        playerId = zPlayerId;
    }

    public int PlayerId
    {
        get { return playerId; }
    }

    public Texture2D TexturePortrait
    {
        get { return texturePortrait; }
    }

    #region IWritablePlayerPortraitState implementation

    int IWritablePlayerPortraitState.PlayerId
    {
        get
        {
            return playerId;
        }

        set
        {
            // The only way to change the id after construction.
            playerId = value;
        }
    }

    Texture2D IWritablePlayerPortraitState.TexturePortrait
    {
        get
        {
            return texturePortrait;
        }

        set
        {
            texturePortrait = value;
        }
    }
    #endregion
}
