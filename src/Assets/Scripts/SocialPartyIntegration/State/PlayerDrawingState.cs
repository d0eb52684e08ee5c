/*
 * Pairs a player id with a drawing texture held in memory. There are no JSON attributes and no
 * SaveableState base, so nothing here is saved. Public getters read, and the
 * IWritablePlayerDrawingState implementation sets both values.
 */
using UnityEngine;

//--------------------------------------------------------------------------------------------
//	PlayerDrawingState keeps the details about a player's drawing.
//	
//------------------------------------------------------------------------------------------------

public class PlayerDrawingState : IWritablePlayerDrawingState
{
    /// <summary>
    /// Holds the Texture2D reference as given, so nothing is copied; it is null until set.
    /// </summary>
    private Texture2D playerDrawing;
    private int playerId;

    //--------------------------------------------------------------------------------------------
    public PlayerDrawingState(int zPlayerId)
	{
        playerId = zPlayerId;
	}

    //--------------------------------------------------------------------------------------------
    public Texture2D PlayerDrawing
    {
        get
        {
            // Null until set through the writable interface.
            return(playerDrawing);
        }
    }

    //--------------------------------------------------------------------------------------------
    public int PlayerId
    {
        get
        {
            return(playerId);
        }
    }

    #region IWritablePlayerDrawingState implementation

    //--------------------------------------------------------------------------------------------
    Texture2D IWritablePlayerDrawingState.PlayerDrawing
    {
        get
        {
            return (playerDrawing);
        }

        set
        {
            playerDrawing = value;
        }
    }

    //--------------------------------------------------------------------------------------------
    int IWritablePlayerDrawingState.PlayerId
    {
        get
        {
            return (playerId);
        }

        set
        {
            // The only way to change the id after construction.
            playerId = value;
        }
    }
    #endregion
}
