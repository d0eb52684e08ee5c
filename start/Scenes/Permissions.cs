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

        // PermissionsWorker.permissions: the camera is critical: only the worker's queue (critical entries, once past
        // STARTUP) can ask for it; EnsureDevicePermissionRequest is raised for the mic (chat) and storage (camera roll)
        // only, and AppPermissionsHelper's non-critical popups have no camera case. The mic and storage are asked when
        // used (EnsurePermission overrides critical) with their own popups.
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
