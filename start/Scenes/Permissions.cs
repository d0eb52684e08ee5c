using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene data of permissions: the permissions plug-in objects and the permissions PermissionsWorker works with.
/// </summary>
public static partial class AppMaster
{
    static partial void BuildPermissionsScenes(GameObject zRoot)
    {
        // DevicePermissionsPluginAndroid: OpenDeviceSettings uses its instance (set in Start), and its game object
        // takes the name the Java plug-in's answers are sent to (CALLBACK_GAMEOBJECT_NAME).
        SceneBuilder.Add<DevicePermissionsPlugin>(zRoot);
        SceneBuilder.Add<DevicePermissionsPluginAndroid>(zRoot);

        // PermissionsWorker.permissions: the camera is critical (nothing asks for it but the worker's queue, and the
        // critical popup's text names it); the mic and storage are asked when needed (EnsureDevicePermissionRequest,
        // which overrides critical) with their own popups (AppPermissionsHelper.OpenBinaryNonCriticalPopup).
        SceneBuilder.Set(SceneBuilder.Get<PermissionsWorker>(), "permissions", new List<AppPermission>
        {
            Permission(eAppPermissionType.CAMERA, true),
            Permission(eAppPermissionType.MIC, false),
            Permission(eAppPermissionType.STORAGE, false),
        });
    }

    private static AppPermission Permission(eAppPermissionType zType, bool zCritical)
    {
        AppPermission permission = new AppPermission();
        SceneBuilder.Set(permission, "type", zType);
        SceneBuilder.Set(permission, "criticalAndroid", zCritical);
        SceneBuilder.Set(permission, "criticalIOS", zCritical);
        SceneBuilder.Set(permission, "criticalPC", zCritical);
        return permission;
    }
}
