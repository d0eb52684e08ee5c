/*
 * Reports and requests camera and microphone permission and passes request results out through
 * static listenable events. RequestPermission stores the pending permission type in a shared
 * static field. OnRequestComplete receives the result as a string, labels it with that stored type
 * and triggers onPermissionRequestResult. The query methods turn the integer status from
 * GetCameraPermission or GetMicPermission into booleans, and both of those methods return
 * PERMISSION_ALLOWED.
 */
using UnityEngine;

public class DevicePermissionsPluginIphone : MonoBehaviour 
{
	/// <summary>
	/// Status codes from the camera and microphone status methods. The query methods below compare
	/// against these values.
	/// </summary>
	public const int PERMISSION_NOT_DETERMINED = 0;
	public const int PERMISSION_RESTRICTED = 1;
	public const int PERMISSION_DENIED = 2;
	public const int PERMISSION_ALLOWED = 3;
	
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

	/// <summary>
	/// Holds the most recent request's type, and OnRequestComplete reads it to label the result.
	/// Only one request is tracked at a time, so a second request made before the first completes
	/// relabels the first answer.
	/// </summary>
	private static eAppPermissionType currentRequest = eAppPermissionType.NONE;

	// Use this for initialization
	private void Start() 
	{
	}

	/// <summary>
	/// Any type other than CAMERA or MIC is ignored and leaves currentRequest unchanged.
	/// </summary>
	public static void RequestPermission(eAppPermissionType zType)
	{
		switch(zType)
		{
			case eAppPermissionType.CAMERA:
				
				RequestCameraPermission();
				currentRequest = zType;
				
				break;
			
			case eAppPermissionType.MIC:
				
				RequestMicPermission();
				currentRequest = zType;
				
				break;
		}
	}
	
	/// <summary>
	/// Only the exact, case-sensitive string "SUCCESS" counts as success. Any other string is a
	/// failure, and every failure is also flagged as permaBan.
	/// </summary>
	private void OnRequestComplete(string zResult)
	{
		bool success = false;
		
		if(zResult == "SUCCESS")
		{
			success = true;
		}
		
		PermissionRequestResult result = new PermissionRequestResult();
		result.permission = currentRequest;
		result.success = success;
		result.permaBan = !success; // A bit crude but we don't know if it was banned by the user or the parents for sure?
		onPermissionRequestResult.Trigger(result);
	}

	/// <summary>
	/// Any type other than camera or mic reports true. Because both status methods return
	/// PERMISSION_ALLOWED, camera and mic also report true.
	/// </summary>
	public static bool GetHavePermission(eAppPermissionType zType)
	{
		switch(zType)
		{
			case eAppPermissionType.CAMERA:
				
				return (GetCameraPermission() == PERMISSION_ALLOWED);
			
			case eAppPermissionType.MIC:
				
				return (GetMicPermission() == PERMISSION_ALLOWED);
			
			default:
				
				return true;
		}
	}
	
	/// <summary>
	/// The code starts at PERMISSION_ALLOWED, so unhandled types are never banned. Only RESTRICTED
	/// (1) or DENIED (2) return true.
	/// </summary>
	public static bool GetPermaBannedPermission(eAppPermissionType zType)
	{
		int code = PERMISSION_ALLOWED;
		
		switch(zType)
		{
			case eAppPermissionType.CAMERA:
				
				code = GetCameraPermission();
				
				break;
			
			case eAppPermissionType.MIC:
				
				code = GetMicPermission();
				
				break;
		}
		
		if( code == PERMISSION_RESTRICTED || 
			code == PERMISSION_DENIED)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns true for any status except NOT_DETERMINED (0), including RESTRICTED and DENIED.
	/// </summary>
	public static bool GetHaveAskedForPermission(eAppPermissionType zType)
	{
		switch(zType)
		{
			case eAppPermissionType.CAMERA:
				
				return (GetCameraPermission() != PERMISSION_NOT_DETERMINED);
			
			case eAppPermissionType.MIC:
				
				return (GetMicPermission() != PERMISSION_NOT_DETERMINED);
			
			default:
				
				return true;
		}
	}

	private static int GetCameraPermission()
	{
		return PERMISSION_ALLOWED;
	}
	
	private static int GetMicPermission()
	{
		return PERMISSION_ALLOWED;
	}
	
	public static void OpenDeviceSettings()
	{
	}

	private void OnApplicationPause(bool zPaused)
	{
	}
	
	private void OnReturnedFromAppSettings()
	{
	}
	
	private static void RequestCameraPermission()
	{
	}
	
	private static void RequestMicPermission()
	{
	}
	
	public static bool GetAppVersionCompatibleWithPermissions()
	{
		return true;
	}

	public static bool GetVersionCompatibleWithSettingsDialog()
	{
		return false;
	}
	
	public static int GetiOSVersionNumber()
	{
		return -1; // no version number available on non iOS platforms
	}
}
