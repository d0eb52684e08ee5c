// Stand-in for the Android side of the app's Java plug-ins (what AndroidJavaClass.CallStatic reaches on a phone) and
// Unity's UnitySendMessage, which hands a plug-in's answer to a named game object at the next frame. Java classes
// without a stand-in here answer defaults.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class AndroidJavaPlugins
    {
        private static readonly Dictionary<string, Func<string, object[], object>> s_classes = new Dictionary<string, Func<string, object[], object>>
        {
            { "com.weltetra.iwyksigparty.androidpermissions.UnityInterface", AndroidPermissionsPlugin.Call },
            { "com.weltetra.iwyksigparty.deviceinfoplugin.UnityInterface", AndroidDeviceInfoPlugin.Call },
            { "com.weltetra.iwyksigparty.camerarollplugin.UnityInterface", AndroidCameraRollPlugin.Call },
            { "com.weltetra.iwyksigparty.socialshareplugin.UnityInterface", AndroidSocialSharePlugin.Call },
            { "com.weltetra.iwyksigparty.localwifiipaddressplugin.UnityInterface", AndroidWifiPlugin.Call },
        };

        private static readonly List<string[]> s_messages = new List<string[]>();

        internal static object Call(string zClass, string zMethod, object[] zArgs) =>
            zClass != null && s_classes.TryGetValue(zClass, out var call) ? call(zMethod, zArgs) : null;

        internal static void UnitySendMessage(string zObject, string zMethod, string zValue)
        {
            lock (s_messages) s_messages.Add(new[] { zObject, zMethod, zValue });
        }

        internal static void DeliverMessages()
        {
            string[][] messages;
            lock (s_messages) { messages = s_messages.ToArray(); s_messages.Clear(); }
            foreach (string[] m in messages)
                GameObject.Find(m[0])?.SendMessage(m[1], m[2], SendMessageOptions.DontRequireReceiver);
        }
    }
}
