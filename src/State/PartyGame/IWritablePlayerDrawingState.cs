/*
 * Pairs a player id with that player's drawing, held as a UnityEngine Texture2D.
 */
using UnityEngine;

public interface IWritablePlayerDrawingState
{
    int PlayerId
    {
        get;
        set;
    }

    Texture2D PlayerDrawing
    {
        get;
        set;
    }
}
