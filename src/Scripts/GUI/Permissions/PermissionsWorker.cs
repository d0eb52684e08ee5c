/*
 * Describes one app permission set up in the Unity inspector and turns its stored state into what
 * the user must do next. Only permissions marked critical for the running platform are checked;
 * the others always read as NORMAL. A check can first refresh the stored state from the device
 * plugin. NEVER_ASKED or DENIED then map to a system popup, or to app settings once the plugin
 * reports a permanent ban, and PERMA_BAN maps to app settings.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AppPermission
{
	[SerializeField] private eAppPermissionType type = eAppPermissionType.NONE;
	[SerializeField] private bool criticalAndroid = false;
	[SerializeField] private bool criticalIOS = false;
	[SerializeField] private bool criticalPC = false; // (editor and standalone)

	public eAppPermissionType Type { get { return type; } }

	public bool Critical
	{
		get
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				return criticalAndroid;
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				return criticalIOS;
			}
			else
			{
				return criticalPC;
			}
		}
	}

	public eState GetState(bool zDoSystemCheck, bool zOverrideCritical = false)
	{
		// zOverrideCritical forces the stored-state check even for a permission that is not
		// critical on this platform.
		if (Critical || zOverrideCritical)
		{
			return GetStateCritical(zDoSystemCheck);
		}
		else
		{
			return eState.NORMAL;
		}
	}

	private eState GetStateCritical(bool zCheck)
	{
		eAppPermissionState storedState = StateManager.Instance.PermissionsState.GetPermissionState(Type);

		if (zCheck)
		{
			UpdateSystemPermission();
			// Read again because UpdateSystemPermission has just rewritten the stored entry.
			storedState = StateManager.Instance.PermissionsState.GetPermissionState(Type);
		}

		switch (storedState)
		{
			case eAppPermissionState.NEVER_ASKED:
			case eAppPermissionState.DENIED:
				bool isPermaBanned = DevicePermissionsPlugin.GetPermaBannedPermission(Type);

				if(isPermaBanned)
				{
					return eState.NEED_APP_SETTINGS;
				}
				else
				{
					return eState.NEED_SYSTEM_POPUP;
				}

			case eAppPermissionState.PERMA_BAN:
				return eState.NEED_APP_SETTINGS;
		}

		// ALLOWED, NONE and any other stored state need no action.
		return eState.NORMAL;
	}

	public void UpdateSystemPermission()
	{
		bool havePermission = DevicePermissionsPlugin.GetHavePermission(type);

		IWritablePermissionsState writableState = StateManager.Instance.WritablePermissionsState;

		// Stores ALLOWED if granted, NEVER_ASKED if never requested, PERMA_BAN if the plugin
		// reports a permanent ban, and DENIED otherwise.
		if (havePermission)
		{
			writableState.SetPermissionState(type, eAppPermissionState.ALLOWED);
		}
		else
		{
			bool haveAskedForPermission = DevicePermissionsPlugin.GetHaveAskedForPermission(type);

			if (!haveAskedForPermission)
			{
				writableState.SetPermissionState(type, eAppPermissionState.NEVER_ASKED);
			}
			else
			{
				bool isPermaBanned = DevicePermissionsPlugin.GetPermaBannedPermission(type);

				if (isPermaBanned)
				{
					writableState.SetPermissionState(type, eAppPermissionState.PERMA_BAN);
				}
				else
				{
					writableState.SetPermissionState(type, eAppPermissionState.DENIED);
				}
			}
		}
	}

	public enum eState
	{
		NONE,
		NORMAL,
		NEED_SYSTEM_POPUP,
		NEED_APP_SETTINGS
	}
}
