/*
 * Classifies the running device by platform, physical screen size and memory. Unity screen, camera
 * and memory readings are cached in nullable statics on first read and then reused for the
 * session, so later resolution or camera changes are not reflected. DeviceType and GetDeviceSize
 * both turn pixel size over dpi into a diagonal in inches and compare it with the same inch
 * thresholds, but only DeviceType caches its result.
 */
using UnityEngine;

public static class DeviceInformation
{
	// Public accessors/properties

	public static eDeviceType DeviceType
	{
		get
		{
			if(!deviceTypeCache.HasValue)
			{
				deviceTypeCache = DetermineDeviceTypeFromScreenSize();
			}
			return deviceTypeCache.Value;
		}
	}

	public static eDeviceOS GetDeviceOS()
	{
		switch(Application.platform)
		{
			case RuntimePlatform.Android:
			{
				return eDeviceOS.ANDROID;
			}

			case RuntimePlatform.IPhonePlayer:
			{
				return eDeviceOS.IOS;
			}

			case RuntimePlatform.LinuxPlayer:
			{
				return eDeviceOS.LINUX;
			}

			case RuntimePlatform.OSXEditor:
			case RuntimePlatform.OSXPlayer:
			case RuntimePlatform.OSXDashboardPlayer:
			{
				return eDeviceOS.MAC;
			}

			case RuntimePlatform.WindowsEditor:
			case RuntimePlatform.WindowsPlayer:
			{
				return eDeviceOS.WINDOWS;
			}
		}

		// Any platform not listed above, such as WebGL, yields UNKNOWN.
		return eDeviceOS.UNKNOWN;
	}

	public static eDeviceSize GetDeviceSize()
	{
		switch(GetDeviceOS())
		{
			case eDeviceOS.ANDROID:
			case eDeviceOS.IOS:
			case eDeviceOS.WINPHONE:
			{
				// Unity reports a dpi of 0 when it cannot determine it, so this branch treats the
				// device as small and also avoids dividing by zero.
				if(Screen.dpi == 0)
				{
					return eDeviceSize.SMALL;
				}

				float widthInches = Screen.width / Screen.dpi;
				float heightInches = Screen.height / Screen.dpi;
				
				// Example: 1080x1920 pixels at 440 dpi gives 2.45 by 4.36 inches, a diagonal of
				// about 5.0, which is SMALL.
				double screenSizeWithoutOrientationInInches = Mathf.Sqrt(Mathf.Pow(widthInches, 2) + Mathf.Pow(heightInches, 2));
	
				if(screenSizeWithoutOrientationInInches < SMALLEST_TABLET_SIZE_INCHES)
				{
					return eDeviceSize.SMALL;
				}
				
				// Diagonals from 6 up to but not including 9 inches are MEDIUM, and 9 inches or
				// more is LARGE.
				if(screenSizeWithoutOrientationInInches < MEDIUM_TABLET_SIZE_INCHES)
				{
					return eDeviceSize.MEDIUM;
				}
	
				return eDeviceSize.LARGE;
			}	
	
			case eDeviceOS.LINUX:
			case eDeviceOS.MAC:
			case eDeviceOS.WINDOWS:
			{
				return eDeviceSize.LARGE;
			}

			default:
			case eDeviceOS.UNKNOWN:
			break;
		}
		
		return eDeviceSize.UNKNOWN;
	}

	private const float SMALLEST_TABLET_SIZE_INCHES = 6.0f;
	private const float MEDIUM_TABLET_SIZE_INCHES = 9.0f;
	
	// Cached variables and accessors/properties
	
	public static float CameraAspect
	{
		get
		{
			if(!cameraAspectCache.HasValue)
			{
				// The aspect is read from the camera tagged MainCamera on first access and is kept
				// even if that camera changes later.
				cameraAspectCache = Camera.main.aspect;
			}
			return cameraAspectCache.Value;
		}
	}

	public static float ScreenDpi
	{
		get
		{
			if(!screenDpiCache.HasValue)
			{
				screenDpiCache = Screen.dpi;
			}
			return screenDpiCache.Value;
		}
	}

	public static bool LowScreenSize
	{
		get
		{
			if(!screenPixelHeightCache.HasValue)
			{
				screenPixelHeightCache = Screen.height;
			}

			// Only pixel height at first read is compared, so a 1920x1080 landscape screen is not
			// low, while a height of 768 is.
			return screenPixelHeightCache <= LOW_SCREEN_RES_THRESHOLD;
		}
	}

	public static bool LowMemoryDevice
	{
		get
		{
			if(!systemMemorySizeCache.HasValue)
			{
				systemMemorySizeCache = SystemInfo.systemMemorySize;
			}

			// systemMemorySize is in megabytes, so 600 MB or less counts as a low-memory device.
			return systemMemorySizeCache <= LOW_MEMORY_THRESHOLD;
		}
	}

	private const int LOW_MEMORY_THRESHOLD = 600;
	private const int LOW_SCREEN_RES_THRESHOLD = 1024;
	
	// Cache member variables
	
	private static eDeviceType? deviceTypeCache;
	private static float? cameraAspectCache;
	private static float? screenDpiCache;
	private static int? screenPixelHeightCache;
	private static int? systemMemorySizeCache;

	// Private functions
	
	private static eDeviceType DetermineDeviceTypeFromScreenSize()
	{
		// Uses the cached dpi, so a value of 0 at first read keeps the device classed as MOBILE
		// for the whole session.
		float dpi = ScreenDpi;
		if(dpi == 0)
		{
			return eDeviceType.MOBILE;
		}
		
		Vector2 screeSizeInPixels = new Vector2(Screen.width, Screen.height);
		// The pixel diagonal divided by dpi matches the inch diagonal in GetDeviceSize, but here
		// there are only two classes: below 6 inches is MOBILE, anything larger is TABLET.
		float screenSizeInInches = screeSizeInPixels.magnitude / dpi;
		if(screenSizeInInches < SMALLEST_TABLET_SIZE_INCHES)
		{
			return eDeviceType.MOBILE;
		}

		return eDeviceType.TABLET;
	}
}
