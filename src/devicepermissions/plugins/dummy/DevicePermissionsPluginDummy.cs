/*
 * Simulates the permission system with a list configured in the inspector on one scene instance.
 * RequestPermission sets the static mode of DebugFullScreenPermissionsPopup and counts the ask.
 * RequestFinishCallback writes back the allowed and ban values, closes the popup and raises the
 * result event. OpenDeviceSettings and SettingsFinishCallback do the same for the settings page.
 * The list-based helpers return false or CLOSED until Awake has set the instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class DevicePermissionsPluginDummy : MonoBehaviour
{
	[System.Serializable]
	public class DummyPermission
	{
		public eAppPermissionType	type;
		public DebugFullScreenPermissionsPopup.eMode popupMode;
		public bool allowed								= false;
		public bool permaban							= false;
		/// <summary>
		/// Each request adds one, and any value above 0 counts as asked.
		/// </summary>
		public int timesAsked							= 0;
	}

	/// <summary>
	/// Set in Awake; every static helper reads the inspector data through it.
	/// </summary>
	private static DevicePermissionsPluginDummy instance;

	[SerializeField]
	private bool permissionCompatible						= false;
	[SerializeField]
	private bool settingsDialogCompatible					= false;
	[SerializeField]
	private List<DummyPermission> permissions				= null;

	private static PermissionRequestResult result;


	public static IListenableEvent<PermissionRequestResult> OnPermissionRequestResult
	{
		get
		{
			return onPermissionRequestResult;
		}
	}

	public static IListenableEvent OnAppSettingsVisited
	{
		get
		{
			return onAppSettingsVisited;
		}
	}

	private static WrappedEvent<PermissionRequestResult> onPermissionRequestResult = new WrappedEvent<PermissionRequestResult>();
	private static WrappedEvent onAppSettingsVisited = new WrappedEvent();

	private void Awake()
	{
		instance = this;
	}

	public static bool GetHavePermission(eAppPermissionType zType)
	{
		return GetPermission(zType);
	}

	public static void RequestPermission(eAppPermissionType zType)
	{
		// A type missing from the list gets CLOSED, and no event fires until RequestFinishCallback
		// is called.
		DebugFullScreenPermissionsPopup.Mode = GetPopupMode(zType);
		IncrementAsks(zType);
	}

	public static bool GetPermaBannedPermission(eAppPermissionType zType)
	{
		return GetPermaBan(zType);
	}

	public static bool GetHaveAskedForPermission(eAppPermissionType zType)
	{
		return GetHaveAsked(zType);
	}

	public static bool GetAppVersionCompatibleWithPermissions()
	{
		return instance.permissionCompatible;
	}

	public static bool GetVersionCompatibleWithSettingsDialog()
	{
		return instance.settingsDialogCompatible;
	}

	/// <summary>
	/// Example (CAMERA, true, false): the entry becomes allowed and not banned, the popup closes,
	/// and listeners get success true and permaBan false.
	/// </summary>
	public static void RequestFinishCallback(eAppPermissionType zType, bool zAllowed, bool zPermaBan)
	{
		SetPermission(zType, zAllowed);
		SetPermaBan(zType, zPermaBan);

		DebugFullScreenPermissionsPopup.Mode = DebugFullScreenPermissionsPopup.eMode.CLOSED;
		
		PermissionRequestResult result = new PermissionRequestResult();
		result.permission = zType;
		result.permaBan = zPermaBan;
		result.success = zAllowed;
		
		onPermissionRequestResult.Trigger(result);
	}

	public static void SettingsFinishCallback()
	{
		DebugFullScreenPermissionsPopup.Mode = DebugFullScreenPermissionsPopup.eMode.CLOSED;
		
		onAppSettingsVisited.Trigger();
	}

	public static void OpenDeviceSettings()
	{
		// Only sets the popup mode; SettingsFinishCallback closes it and raises
		// onAppSettingsVisited.
		DebugFullScreenPermissionsPopup.Mode = DebugFullScreenPermissionsPopup.eMode.APP_PERMISSIONS;
	}


	public static void SetPermission(eAppPermissionType zType, bool zAllowed)
	{
		if (instance == null)
		{
			return;
		}
		foreach (DummyPermission permission in instance.permissions)
		{
			if (permission.type == zType)
			{
				permission.allowed = zAllowed;
			}
		}
	}

	public static void SetPermaBan(eAppPermissionType zType, bool zPermaBan)
	{
		if (instance == null)
		{
			return;
		}
		foreach (DummyPermission permission in instance.permissions)
		{
			if (permission.type == zType)
			{
				permission.permaban = zPermaBan;
			}
		}
	}

	private static bool GetPermission(eAppPermissionType zType)
	{
		if (instance == null)
		{
			return false;
		}
		foreach (DummyPermission permission in instance.permissions)
		{
			if (permission.type == zType)
			{
				return permission.allowed;
			}
		}
		return false;
	}

	private static bool GetPermaBan(eAppPermissionType zType)
	{
		if (instance == null)
		{
			return false;
		}
		foreach (DummyPermission permission in instance.permissions)
		{
			if (permission.type == zType)
			{
				return permission.permaban;
			}
		}
		return false;
	}

	private static bool GetHaveAsked(eAppPermissionType zType)
	{
		if (instance == null)
		{
			return false;
		}
		foreach (DummyPermission permission in instance.permissions)
		{
			// Keeps scanning past matching entries with zero asks, so any duplicate with asks
			// counts.
			if (permission.type == zType && permission.timesAsked > 0)
			{
				return true;
			}
		}
		return false;
	}
	
	private static void IncrementAsks(eAppPermissionType zType)
	{
		if (instance == null)
		{
			return;
		}
		foreach (DummyPermission permission in instance.permissions)
		{
			if (permission.type == zType)
			{
				// Returns after the first match, so duplicates keep their own counts.
				permission.timesAsked++;
				return;
			}
		}
	}
	
	private static DebugFullScreenPermissionsPopup.eMode GetPopupMode(eAppPermissionType zType)
	{
		if (instance == null)
		{
			return DebugFullScreenPermissionsPopup.eMode.CLOSED;
		}
		foreach (DummyPermission permission in instance.permissions)
		{
			if (permission.type == zType)
			{
				return permission.popupMode;
			}
		}
		return DebugFullScreenPermissionsPopup.eMode.CLOSED;
	}
}
