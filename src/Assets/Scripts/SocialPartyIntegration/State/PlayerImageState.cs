/*
 * Extends ImageState with the owning player's id, which is saved next to the texture id;
 * PlayerDetailState builds its portrait and drawing from this type.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;

[Serializable]
[JsonObject(MemberSerialization.OptIn)]
public class PlayerImageState : ImageState, IWritablePlayerImageState
{
    [JsonProperty]
    private int playerId;

    //--------------------------------------------------------------------------------------------
    public PlayerImageState()
    {

    }

    //--------------------------------------------------------------------------------------------
    public PlayerImageState(int zPlayerId)
        : base(string.Empty)
    {
        playerId=zPlayerId;
    }

    //--------------------------------------------------------------------------------------------
    public PlayerImageState(int zPlayerId, string zTextureId)
        : base(zTextureId)
    {
        playerId = zPlayerId;
    }

    //--------------------------------------------------------------------------------------------
    public int PlayerId
    {
        get
        {
            return (playerId);
        }

        // Unlike most members in these state classes, the setter is public rather than behind a
        // writable interface.
        set
        {
            playerId = value;
        }
    }
}
