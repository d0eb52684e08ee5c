/*
 * Pairs a player id with that player's portrait, held as a UnityEngine Texture2D.
 */
using UnityEngine;

public interface IWritablePlayerPortraitState
{
    int PlayerId
    {
        get;
        set;
    }

    Texture2D TexturePortrait
    {
        get;
        set;
    }
}
