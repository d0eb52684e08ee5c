/*
 * Stores one permission's type and its recorded state for saving. The public properties only read;
 * the explicit IWritableAppPermissionState members are the only way to change either field.
 */
using CommunityCoreLibrary;
using Newtonsoft.Json;
using System;

[JsonObject(MemberSerialization.OptIn)]
public class AppPermissionState : IWritableAppPermissionState
{
    [JsonProperty]
    private eAppPermissionType type;

    [JsonProperty]
    private eAppPermissionState state;
    
    #region Constructors
    public AppPermissionState(eAppPermissionType zType, eAppPermissionState zState)
    {
        type = zType;
        state = zState;
    }

    /// <summary>
    /// Leaves both fields at their enum zero values until they are set.
    /// </summary>
    public AppPermissionState()
    {
    }
    #endregion

    #region IAppPermissionState
    public eAppPermissionType Type
    {
        get { return type; }
    }

    public eAppPermissionState State
    {
        get { return state; }
    }

    eAppPermissionType IWritableAppPermissionState.Type
    {
        get { return type; }
        set { type = value; }
    }

    eAppPermissionState IWritableAppPermissionState.State
    {
        get { return state; }
        set { state = value; }
    }
    #endregion
}
