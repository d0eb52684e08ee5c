using System;
using UnityEngine;

/// <summary>
/// Device UI d util.
/// </summary>
public static class DeviceUIDUtil
{
    //The device UDID which is no longer available as of iOS 7.
    private static string myDeviceUID = null;

    /// <summary>
    /// Gets the device U.
    /// </summary>
    /// <value>The device U.</value>
    public static string DeviceUID
    {
        // Cached after the first read. On the Windows player a new random GUID is made each time
        // the process runs, so the id differs between launches. Other platforms use Unity's device
        // identifier.
        get
        {
            if (myDeviceUID != null)
            {
                return myDeviceUID;
            }
            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
               myDeviceUID = "pc_client_guid_" + System.Guid.NewGuid().ToString();
               return myDeviceUID;
            }
            myDeviceUID = SystemInfo.deviceUniqueIdentifier;
            return myDeviceUID;
        }
    }
}
