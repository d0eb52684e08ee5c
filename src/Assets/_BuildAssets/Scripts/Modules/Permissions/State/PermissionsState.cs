/*
 * Saved record of each app permission's state and of how many times the app popup has been seen.
 * PostLoad adds an entry for every permission type the list lacks. The getters and setters then
 * look entries up by type with a linear scan. A missing type reads as NONE and is ignored by
 * SetPermissionState, so only types that loading or PostLoad added can hold a state.
 */
using CommunityCoreLibrary;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class PermissionsState : SaveableState, IWritablePermissionsState
{
    [JsonProperty]
    private List<AppPermissionState> permissions;

    [JsonProperty]
    private int numTimesSeenAppPopup;

    #region Constructors
    public PermissionsState()
    {
        numTimesSeenAppPopup = 0;
        permissions = new List<AppPermissionState>();
    }
    #endregion

    #region IPermissionsState
    public int NumTimesSeenAppPopup
    {
        get { return numTimesSeenAppPopup; }
    }

    int IWritablePermissionsState.NumTimesSeenAppPopup
    {
        get { return numTimesSeenAppPopup; }
        set { numTimesSeenAppPopup = value; }
    }
    #endregion

    public void PostLoad()
    {
        // We need to check the full list of AppPermissionTypes to make sure that we have each permission,
        // and add new ones if not

        // If the app version does not use runtime permissions, default to granted
        eAppPermissionState startingPermission = eAppPermissionState.NEVER_ASKED;
        if (!DevicePermissionsPlugin.GetAppVersionCompatibleWithPermissions())
        {
            startingPermission = eAppPermissionState.ALLOWED;
        }

        foreach (eAppPermissionType perm in Enum.GetValues(typeof(eAppPermissionType)))
        {
            if (perm == eAppPermissionType.NONE)
            {
                continue;
            }

            // Only missing types are added; entries already loaded keep their saved state, and
            // NONE never gets an entry.
            if (permissions.Find(p => p.Type == perm) == null)
            {
                permissions.Add(new AppPermissionState(perm, startingPermission));
            }
        }
    }

    public void Output()
    {
        foreach (AppPermissionState p in permissions)
        {
        }
    }

    #region Permission states
    public eAppPermissionState GetPermissionState(eAppPermissionType zType)
    {
        for (int i = 0; i < permissions.Count; ++i)
        {
            if(permissions[i].Type == zType)
            {
                return permissions[i].State;
            }
        }

        // Returned when no entry has this type, for example before PostLoad has added it; the
        // Is...Allowed properties then report false.
        return eAppPermissionState.NONE;
    }

    public bool IsCameraAllowed
    {
        get { return (GetPermissionState(eAppPermissionType.CAMERA) == eAppPermissionState.ALLOWED); }
    }

    public bool IsMicAllowed
    {
        get { return (GetPermissionState(eAppPermissionType.MIC) == eAppPermissionState.ALLOWED); }
    }

    public bool IsPhoneAllowed
    {
        get { return (GetPermissionState(eAppPermissionType.PHONE) == eAppPermissionState.ALLOWED); }
    }

    public bool IsStorageAllowed
    {
        get { return (GetPermissionState(eAppPermissionType.STORAGE) == eAppPermissionState.ALLOWED); }
    }

    /// <summary>
    /// Changes only the first entry with this type; if there is none, the call does nothing and
    /// adds nothing.
    /// </summary>
    public void SetPermissionState(eAppPermissionType zType, eAppPermissionState zState)
    {
        for (int i = 0; i < permissions.Count; ++i)
        {
            if (permissions[i].Type == zType)
            {
                // The entry is written through its explicit writable interface, because
                // AppPermissionState exposes no public setter.
                IWritableAppPermissionState writePermission = permissions[i];
                writePermission.State = zState;
                break;
            }
        }
    }

    public void SetAllPermissions(eAppPermissionState zState)
    {
        // Overwrites every stored entry but creates none for missing types.
        for (int i = 0; i < permissions.Count; ++i)
        {
            ((IWritableAppPermissionState)permissions[i]).State = zState;
        }
    }
    #endregion
}
