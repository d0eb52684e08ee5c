/*
 * Bridges app permission types to a Java permissions class through a static table of Android
 * permission names and callback codes. It checks whether a permission is granted or permanently
 * dismissed, requests permissions and opens the app settings page. A request stores the pending
 * permission name and records in PlayerPrefs that the permission was asked for. OnRequestCallback
 * later reads the result, raises onPermissionRequestResult and clears the pending name. Start must
 * run first, because it sets the instance and renames the GameObject that the callback is
 * addressed to. Off Android, queries return false and requests only write PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DevicePermissionsPluginAndroid : MonoBehaviour
{
	//Ugh this is the only way to have unity serialize a dictionary of permissions.
	[System.Serializable]
	public class PermissionMapping
	{
		public eAppPermissionType permission;
		public string androidPermissionName;
		/// <summary>
		/// Sent with the request; the four table entries use the distinct codes 1 to 4.
		/// </summary>
		public int callbackCode					= 0;
	}

	/// <summary>
	/// Set in Start; OpenDeviceSettings and its coroutine both go through it.
	/// </summary>
	private static DevicePermissionsPluginAndroid instance;

	/// <summary>
	/// True for the second after the settings page is opened; further open calls are ignored
	/// meanwhile.
	/// </summary>
	private bool inSettings							= false;

	private static WrappedEvent<PermissionRequestResult> onPermissionRequestResult = new WrappedEvent<PermissionRequestResult>();
	private static WrappedEvent onAppSettingsVisited = new WrappedEvent();
	
	/// <summary>
	/// Lookups in both directions take the first match. A type missing from this table, such as
	/// NONE, gets a null mapping, and callers then return false or do nothing.
	/// </summary>
	private static List<PermissionMapping> permissions = new List<PermissionMapping>()
	{
		new PermissionMapping()
		{
			permission = eAppPermissionType.CAMERA,
			androidPermissionName = "android.permission.CAMERA",
			callbackCode = 1
		},
		new PermissionMapping()
		{
			permission = eAppPermissionType.MIC,
			androidPermissionName = "android.permission.RECORD_AUDIO",
			callbackCode = 2
		},
		new PermissionMapping()
		{
			permission = eAppPermissionType.PHONE,
			androidPermissionName = "android.permission.READ_PHONE_STATE",
			callbackCode = 3
		},
		new PermissionMapping()
		{
			permission = eAppPermissionType.STORAGE,
			androidPermissionName = "android.permission.WRITE_EXTERNAL_STORAGE",
			callbackCode = 4
		},
	};

	/// <summary>
	/// Holds one Android permission name, and an empty string means no request is waiting. A second
	/// request before the callback overwrites it, so the callback reports the later permission.
	/// </summary>
	private static string pendingRequestString = string.Empty;
	
	private const string JAVA_INTERFACE_CLASS = "com.weltetra.iwyksigparty.androidpermissions.UnityInterface";
	private const string GET_METHOD_NAME = "GetPermission";
	private const string REQUEST_METHOD_NAME = "RequestPermission";
	private const string GET_REQUEST_RESULT_METHOD_NAME = "GetPermissionRequestResult";
	private const string SETTINGS_PAGE_METHOD_NAME = "OpenAppSettingsPage";

	private const string VERSION_COMPATIBLE_METHOD_NAME = "AndroidVersionSupportsPermissions";

	private const string GET_PERMANENT_PERMISSION_BAN_METHOD_NAME = "GetHavePermanentlyDismissedPermission";
	private const string SET_LOG_METHOD_NAME = "SetLogEnabled";

	/// <summary>
	/// Start renames this GameObject to this name. The name is passed to the Java request together
	/// with CALLBACK_METHOD, which names OnRequestCallback.
	/// </summary>
	private const string CALLBACK_GAMEOBJECT_NAME = "AndroidPermissionsPlugin";
	private const string CALLBACK_METHOD = "OnRequestCallback";

	/// <summary>
	/// Java integer results equal to 0 count as granted, and any other value counts as not granted.
	/// </summary>
	private const int PERMISSION_SUCCESS_VALUE = 0;
	private const string INVALID_REQUEST_PERMISSION = "";
	/// <summary>
	/// Only this exact string makes the callback query the stored result; any other string, FAILED
	/// included, reports not allowed.
	/// </summary>
	private const string REQUEST_SUCCESS_VALUE = "SUCCESS";
	private const string REQUEST_FAILURE_VALUE = "FAILED";

	/// <summary>
	/// For example, the camera key is this prefix followed by android.permission.CAMERA, and it
	/// holds 1 once the permission has been requested.
	/// </summary>
	private const string PLAYER_PREFS_PREFIX = "ANDROID_PERMISSIONS_PLAYER_PREFS_";

	/// <summary>
	/// Created by whichever Android call comes first and shared by all later calls.
	/// </summary>
	private static AndroidPluginInterface pluginInterface;

	private bool InSettings
	{
		get
		{
			return inSettings;
		}
	}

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

	/// <summary>
	/// True from an Android RequestPermission until OnRequestCallback clears the name.
	/// </summary>
	public static bool PendingResult
	{
		get
		{
			return pendingRequestString != string.Empty;
		}
	}
	
	/// <summary>
	/// Turns Java-side logging off at startup; on Android this call can also create the plugin
	/// interface.
	/// </summary>
	void Start()
	{
		instance = this;
		gameObject.name = CALLBACK_GAMEOBJECT_NAME;
		SetLogEnabled(false);
	}

	public static bool GetHavePermission(eAppPermissionType zType)
	{
		//Early out for unimplemented permissions
		PermissionMapping mapping = GetPermissionMapping(zType);
		if (mapping == null)
		{
			return false;
		}

		// Returns true only when the Java check returns 0.
		return GetPermission(mapping.androidPermissionName);
	}

	public static void RequestPermission(eAppPermissionType zType)
	{
		//Early out for unimplemented permissions
		PermissionMapping mapping = GetPermissionMapping(zType);
		if (mapping == null)
		{
			return;
		}
		
		// An unmapped type returns before this point, so it neither calls Java nor writes the
		// asked flag.
		RequestPermission(mapping.androidPermissionName, mapping.callbackCode);
	}

	public static bool GetPermaBannedPermission(eAppPermissionType zType)
	{
		//Early out for unimplemented permissions
		PermissionMapping mapping = GetPermissionMapping(zType);
		if (mapping == null)
		{
			return false;
		}

		// Returns before any Java call when PlayerPrefs has no record of a request.
		if (!GetHaveAskedForPermission(zType))
		{
			return false; //Can't get banned if it's not been shown.
		}
		return GetPermissionPermanentlyBanned(mapping.androidPermissionName);
	}

	public static bool GetHaveAskedForPermission(eAppPermissionType zType)
	{
		//Early out for unimplemented permissions
		PermissionMapping mapping = GetPermissionMapping(zType);
		if (mapping == null)
		{
			return false;
		}

		//Don't rely on the android sdk, keep track of asked permissions in player prefs
		string prefsString = PLAYER_PREFS_PREFIX + mapping.androidPermissionName;
		// A missing key reads as 0. RequestPermission writes 1, so once a permission has been
		// asked for this stays true across launches.
		int prefsResponse = PlayerPrefs.GetInt(prefsString, 0);
		
		if (prefsResponse > 0)
		{
			return true;
		}

		return false;
	}

	public static void OpenDeviceSettings()
	{
		// Ignores repeat calls during the one-second window; for example, a second call 0.5 s
		// after the first does nothing.
		if (instance.inSettings)
		{
			return;
		}

		if (Application.platform == RuntimePlatform.Android)
		{
			if (pluginInterface == null)
			{
				pluginInterface = new AndroidPluginInterface(JAVA_INTERFACE_CLASS);
			}
			
			object[] methodParams = {pluginInterface.MainActivity};
			pluginInterface.CallStatic(SETTINGS_PAGE_METHOD_NAME, methodParams);
		}

		// Runs on every platform, so onAppSettingsVisited fires one second later even when no Java
		// page was opened.
		instance.StartCoroutine(instance.SendSettingsFinished());
	}

	/// <summary>
	/// Queries Java on every call; DevicePermissionsPlugin caches the answer in its compatibility
	/// field.
	/// </summary>
	public static bool GetAppVersionCompatibleWithPermissions()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (pluginInterface == null)
			{
				pluginInterface = new AndroidPluginInterface(JAVA_INTERFACE_CLASS);
			}

			object[] methodParams = {};
			bool isCompatible = pluginInterface.CallStatic<bool>(VERSION_COMPATIBLE_METHOD_NAME, methodParams);
			return isCompatible;
		}
		return false;
	}

	private static bool GetPermission(string zPermission)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (pluginInterface == null)
			{
				pluginInterface = new AndroidPluginInterface(JAVA_INTERFACE_CLASS);
			}
			
			object[] methodParams = {pluginInterface.MainActivity, zPermission};
			int permissionState = pluginInterface.CallStatic<int>(GET_METHOD_NAME, methodParams);
			return permissionState == PERMISSION_SUCCESS_VALUE;
		}
		//Not Android, don't try and get permission.
		return false;
	}

	private static void RequestPermission(string zPermission, int zPermissionCallbackCode)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (pluginInterface == null)
			{
				pluginInterface = new AndroidPluginInterface(JAVA_INTERFACE_CLASS);
			}

			// Set before the Java call so that OnRequestCallback can read the name when it
			// arrives.
			pendingRequestString = zPermission;
			
			object[] methodParams = {pluginInterface.MainActivity, zPermission, zPermissionCallbackCode, CALLBACK_GAMEOBJECT_NAME, CALLBACK_METHOD};
			pluginInterface.CallStatic(REQUEST_METHOD_NAME, methodParams);
		}

		//Saving player prefs
		string prefsString = PLAYER_PREFS_PREFIX + zPermission;
		PlayerPrefs.SetInt(prefsString, 1);
		PlayerPrefs.Save();
	}

	private static bool GetRequestResult(string zPermission)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (pluginInterface == null)
			{
				pluginInterface = new AndroidPluginInterface(JAVA_INTERFACE_CLASS);
			}
			
			// Only the permission name is passed here, without the activity.
			object[] methodParams = {zPermission};
			int permissionState = pluginInterface.CallStatic<int>(GET_REQUEST_RESULT_METHOD_NAME, methodParams);
			return permissionState == PERMISSION_SUCCESS_VALUE;
		}
		//Not Android, don't try and get permission.
		return false;
	}

	private static bool GetPermissionPermanentlyBanned(string zPermission)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (pluginInterface == null)
			{
				pluginInterface = new AndroidPluginInterface(JAVA_INTERFACE_CLASS);
			}
			
			object[] methodParams = {pluginInterface.MainActivity, zPermission};
			bool permissionBanned = pluginInterface.CallStatic<bool>(GET_PERMANENT_PERMISSION_BAN_METHOD_NAME, methodParams);
			return permissionBanned;
		}
		//Not Android, don't try and get permission.
		return false;
	}

	public static void SetLogEnabled(bool zEnabled)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (pluginInterface == null)
			{
				pluginInterface = new AndroidPluginInterface(JAVA_INTERFACE_CLASS);
			}
			
			object[] methodParams = {zEnabled};
			pluginInterface.CallStatic(SET_LOG_METHOD_NAME, methodParams);
		}
	}
	
	void OnRequestCallback(string zResult)
	{		
		bool allowed = false;
		// Any result other than SUCCESS leaves allowed false and skips the Java query.
		if (zResult == REQUEST_SUCCESS_VALUE)
		{
			allowed = GetRequestResult(pendingRequestString);
		}
		
		// An empty or unknown pending name maps to NONE, and the ban state is queried in every
		// case.
		eAppPermissionType permission 	= GetPermissionType(pendingRequestString);
		bool permaBan 					= GetPermissionPermanentlyBanned(pendingRequestString);
		
		PermissionRequestResult result 	= new PermissionRequestResult();
		result.permission 				= permission;
		result.permaBan 				= permaBan;
		result.success					= allowed;
		
		// Listeners run before the pending name is cleared, so PendingResult still reads true
		// during the event.
		onPermissionRequestResult.Trigger(result);
		
		pendingRequestString			= string.Empty;
	}

	/// <summary>
	/// Reverse lookup from Android name to type; returns NONE when nothing matches.
	/// </summary>
	private static eAppPermissionType GetPermissionType(string zPermissionName)
	{
		for (int i = 0; i < permissions.Count; ++i)
		{
			if (permissions[i].androidPermissionName == zPermissionName)
			{
				return permissions[i].permission;
			}
		}
		//Not found return the none type.
		return eAppPermissionType.NONE;
	}

	private static PermissionMapping GetPermissionMapping(eAppPermissionType zType)
	{
		for (int i = 0; i < permissions.Count; ++i)
		{
			if (permissions[i].permission == zType)
			{
				return permissions[i];
			}
		}
		return null;
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so with Time.timeScale at 0 the flag stays set and the
	/// event never fires.
	/// </summary>
	private IEnumerator SendSettingsFinished()
	{
		inSettings						= true;
		yield return new WaitForSeconds(1f);
		inSettings						= false;
		
		onAppSettingsVisited.Trigger();
	}
}

/// <summary>
/// Carries a request's outcome to onPermissionRequestResult listeners; OnRequestCallback and the
/// dummy's RequestFinishCallback fill it in.
/// </summary>
public class PermissionRequestResult
{
	public eAppPermissionType permission;
	public bool success; //got permission?
	public bool permaBan; // if it was a request for permission did the user decline permanently.
}
