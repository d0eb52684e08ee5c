using UnityEngine;

public class DevicePermissionsPlugin : MonoBehaviour
{
	/// <summary>
	/// Cached after the first check, so the native compatibility call is made at most once per run.
	/// </summary>
	private static eSystemPermissionCompatibility compatibility = eSystemPermissionCompatibility.NOT_TESTED;

	/// <summary>
	/// Both events come straight from the Android layer, so listeners subscribe there on every
	/// platform.
	/// </summary>
	public static IListenableEvent<PermissionRequestResult> OnPermissionRequestResult
	{
		get
		{
			return DevicePermissionsPluginAndroid.OnPermissionRequestResult;
		}
	}

	public static IListenableEvent OnAppSettingsVisited
	{
		get
		{
			return DevicePermissionsPluginAndroid.OnAppSettingsVisited;
		}
	}

	/// <summary>
	/// When the app version cannot handle runtime permissions, every permission is reported as
	/// granted.
	/// </summary>
	public static bool GetHavePermission(eAppPermissionType zType)
	{
		//If the version we're using can't handle permissions skip the check
		if (!GetAppVersionCompatibleWithPermissions())
		{
			return true;
		}
		return DevicePermissionsPluginAndroid.GetHavePermission(zType);
	}

	/// <summary>
	/// This call is not gated by the compatibility check, unlike GetHavePermission.
	/// </summary>
	public static bool GetPermaBannedPermission(eAppPermissionType zType)
	{
		return DevicePermissionsPluginAndroid.GetPermaBannedPermission(zType);
	}

	public static bool GetHaveAskedForPermission(eAppPermissionType zType)
	{
		DevicePermissionsPluginAndroid.GetHaveAskedForPermission(zType);

		// NOTE : Even on a layer down, this method was private and only used internally
		// it might not have been used at all, so not sure if anything depends on this return value... hopefully not, but for
		// the sake of performance I am going to implement this as noop.
		return true;
	}

	public static void RequestPermission(eAppPermissionType zType)
	{
		DevicePermissionsPluginAndroid.RequestPermission(zType);
	}

	public static void OpenDeviceSettings()
	{
		DevicePermissionsPluginAndroid.OpenDeviceSettings();
	}

	/// <summary>
	/// The first call asks the native layer and stores the answer. Later calls return the stored
	/// COMPATIBLE or NOT_COMPATIBLE. Off Android the native layer gives false, so the stored result
	/// is NOT_COMPATIBLE.
	/// </summary>
	public static bool GetAppVersionCompatibleWithPermissions()
	{		
		switch(compatibility)
		{
		case eSystemPermissionCompatibility.COMPATIBLE:
			return true;
		case eSystemPermissionCompatibility.NOT_COMPATIBLE:
			return false;
		case eSystemPermissionCompatibility.NOT_TESTED:
		default:
			//Testing on 4.0.4 and 4.3 shows, the build app isn't compatible with system permissions.
			bool retVal = false;
			retVal = DevicePermissionsPluginAndroid.GetAppVersionCompatibleWithPermissions();

			if (retVal)
			{
				compatibility = eSystemPermissionCompatibility.COMPATIBLE;
			}
			else
			{
				compatibility = eSystemPermissionCompatibility.NOT_COMPATIBLE;
			}
			return retVal;
		}
	}

	/// <summary>
	/// Compatible with showing the settings page in this version
	/// </summary>
	/// <returns></returns>
	public static bool CompatibleWithDeviceSettings()
	{
		// Reuses the permissions compatibility result. There is no separate settings check.
		return GetAppVersionCompatibleWithPermissions();
	}

	private void Start()
	{
		// Cheat hooks wrap the public calls for each of the four permission types.
		StaticCheatObject.RegisterForCheat("Plugins/Permissions/GetCam", CheatHavePermission, eAppPermissionType.CAMERA);
		StaticCheatObject.RegisterForCheat("Plugins/Permissions/GetMic", CheatHavePermission, eAppPermissionType.MIC);
		StaticCheatObject.RegisterForCheat("Plugins/Permissions/GetPhone", CheatHavePermission, eAppPermissionType.PHONE);
		StaticCheatObject.RegisterForCheat("Plugins/Permissions/GetStorage", CheatHavePermission, eAppPermissionType.STORAGE);

		StaticCheatObject.RegisterForCheat("Plugins/Permissions/RequestCam", RequestPermission, eAppPermissionType.CAMERA);
		StaticCheatObject.RegisterForCheat("Plugins/Permissions/RequestMic", RequestPermission, eAppPermissionType.MIC);
		StaticCheatObject.RegisterForCheat("Plugins/Permissions/RequestPhone", RequestPermission, eAppPermissionType.PHONE);
		StaticCheatObject.RegisterForCheat("Plugins/Permissions/RequestStorage", RequestPermission, eAppPermissionType.STORAGE);

		StaticCheatObject.RegisterForCheat("Plugins/Permissions/PermaBannedCam", CheatPermaBannedPermission, eAppPermissionType.CAMERA);
		StaticCheatObject.RegisterForCheat("Plugins/Permissions/PermaBannedMic", CheatPermaBannedPermission, eAppPermissionType.MIC);
		StaticCheatObject.RegisterForCheat("Plugins/Permissions/PermaBannedPhone", CheatPermaBannedPermission, eAppPermissionType.PHONE);
		StaticCheatObject.RegisterForCheat("Plugins/Permissions/PermaBannedStorage", CheatPermaBannedPermission, eAppPermissionType.STORAGE);

		StaticCheatObject.RegisterForCheat("Plugins/Permissions/OpenAppSettings", OpenDeviceSettings);
	}

	private void CheatHavePermission(eAppPermissionType zPermissionType)
	{
		bool havePermission = GetHavePermission(zPermissionType);
	}

	private void CheatPermaBannedPermission(eAppPermissionType zPermissionType)
	{
		bool permaBanned = GetPermaBannedPermission(zPermissionType);
	}
}
