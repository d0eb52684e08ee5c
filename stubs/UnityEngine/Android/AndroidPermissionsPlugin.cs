// Stand-in for the phone's runtime permission dialogs and the app's Java permissions plug-in (androidpermissions.
// UnityInterface). The device has runtime permissions when DEVICE_PERMISSIONS is set, e.g.
// "camera=deny,mic=grant,storage=never": each dialog is answered from it (grant; deny; never = deny and don't ask
// again; unlisted = grant); the app settings page grants what the setting grants. Unset: an Android without runtime
// permissions. Each dialog prints "[Permission dialog] NAME: ANSWER".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class AndroidPermissionsPlugin
    {
        private const int GRANTED = 0, DENIED = -1;
        private static readonly string s_setting = Environment.GetEnvironmentVariable("DEVICE_PERMISSIONS");
        private static readonly HashSet<string> s_granted = new HashSet<string>(), s_neverAgain = new HashSet<string>();

        internal static object Call(string zMethod, object[] zArgs)
        {
            switch (zMethod)
            {
                case "AndroidVersionSupportsPermissions": return !string.IsNullOrEmpty(s_setting);
                case "GetPermission": return s_granted.Contains((string)zArgs[1]) ? GRANTED : DENIED;
                case "GetPermissionRequestResult": return s_granted.Contains((string)zArgs[0]) ? GRANTED : DENIED;
                case "GetHavePermanentlyDismissedPermission": return s_neverAgain.Contains((string)zArgs[1]);
                case "RequestPermission": Request((string)zArgs[1], (string)zArgs[3], (string)zArgs[4]); return null;
                case "OpenAppSettingsPage": OpenSettings(); return null;
                default: return null;
            }
        }

        private static void Request(string zPermission, string zObject, string zMethod)
        {
            if (!s_granted.Contains(zPermission) && !s_neverAgain.Contains(zPermission))
            {
                string answer = Answer(zPermission);
                Console.WriteLine("[Permission dialog] " + zPermission + ": " + answer);
                if (answer == "grant") s_granted.Add(zPermission);
                if (answer == "never") s_neverAgain.Add(zPermission);
            }
            AndroidJavaPlugins.UnitySendMessage(zObject, zMethod, "SUCCESS");
        }

        private static void OpenSettings()
        {
            Console.WriteLine("[Permission settings]");
            foreach (string name in new[] { "CAMERA", "RECORD_AUDIO", "WRITE_EXTERNAL_STORAGE", "READ_PHONE_STATE" })
            {
                string permission = "android.permission." + name;
                if (Answer(permission) == "grant") { s_granted.Add(permission); s_neverAgain.Remove(permission); }
            }
        }

        private static string Answer(string zPermission)
        {
            string key = zPermission switch
            {
                "android.permission.CAMERA" => "camera",
                "android.permission.RECORD_AUDIO" => "mic",
                "android.permission.WRITE_EXTERNAL_STORAGE" => "storage",
                _ => "phone",
            };
            foreach (string pair in (s_setting ?? string.Empty).Split(','))
            {
                string[] kv = pair.Split('=');
                if (kv.Length == 2 && kv[0].Trim().Equals(key, StringComparison.OrdinalIgnoreCase)) return kv[1].Trim().ToLowerInvariant();
            }
            return "grant";
        }
    }
}
