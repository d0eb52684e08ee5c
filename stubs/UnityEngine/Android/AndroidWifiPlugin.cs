// Stand-in for the app's Java local-Wi-Fi plug-in (localwifiipaddressplugin.UnityInterface): the phone's Wi-Fi. It is
// on, on a network named "Wi-Fi", unless the setting WIFI_NETWORK_FILE names a file: then the file's first line is the
// network's name (SSID), and a missing or empty file is Wi-Fi off. The file is read at each call, so a run can change
// network or drop the Wi-Fi. The phone's address on it is APP_UDP_BIND_IP, else this machine's loopback address.
// SetWifiNetInterface binds the app's sockets (console discovery) to the Wi-Fi; a dropped Wi-Fi unbinds them.
using System;
using System.IO;

namespace UnityEngine
{
    internal static class AndroidWifiPlugin
    {
        internal static bool SocketsOnWifi { get; private set; }

        internal static object Call(string zMethod, object[] zArgs)
        {
            string network = Network();
            SocketsOnWifi &= network != null;
            switch (zMethod)
            {
                case "SetWifiNetInterface": SocketsOnWifi = network != null; return null;
                case "GetConnectedToWifi": return network != null;
                case "GetLocalWifiIPAddress": return network == null ? "" : Environment.GetEnvironmentVariable("APP_UDP_BIND_IP") ?? "127.0.0.1";
                case "ConnectionInfo": return network == null ? null : "SSID: \"" + network + "\"";
                default: return null;
            }
        }

        private static string Network()
        {
            string file = Environment.GetEnvironmentVariable("WIFI_NETWORK_FILE");
            if (file == null) return "Wi-Fi";
            string text = File.Exists(file) ? File.ReadAllText(file).Trim() : "";
            return text.Length == 0 ? null : text.Split('\n')[0].Trim();
        }
    }
}
