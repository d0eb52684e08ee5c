// Stand-in for the PS4 discovery plug-in (PS4Discovery): finds consoles answering on this machine's network.
// Wire format (UDP, UTF-8 text): while active, every second it sends the datagram "PS4DISCOVERY SEARCH" to
// PS4DISCOVERY_ADDRESS (default 127.0.0.1) : PS4DISCOVERY_PORT (default 987). A console answers to the sender with one
// datagram "name|ip|status" (status = the name of the app it runs; an empty ip means the reply's source address).
// A console that has not answered for 3 seconds drops out of LastDiscoveredPS4s. On Android it sends only while the
// app's sockets are on the phone's Wi-Fi (AndroidWifiPlugin), so a phone with its Wi-Fi off finds no console.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

public class PS4Discovery : MonoBehaviour
{
    public sealed record PS4Info(string Name, string IPAddress, string RunningAppName);

    [NonSerialized] private readonly object mLock = new object();
    [NonSerialized] private readonly Dictionary<string, (PS4Info info, DateTime seen)> mSeen = new Dictionary<string, (PS4Info, DateTime)>();
    [NonSerialized] private int mGeneration;
    [NonSerialized] private bool mActive;

    public List<PS4Info> LastDiscoveredPS4s
    {
        get
        {
            List<PS4Info> list = new List<PS4Info>();
            lock (mLock)
                foreach (var entry in mSeen.Values)
                    if ((DateTime.UtcNow - entry.seen).TotalSeconds < 3.0) list.Add(entry.info);
            list.Sort((a, b) => string.CompareOrdinal(a.Name + a.IPAddress, b.Name + b.IPAddress));
            return list;
        }
    }

    public void SetActive(bool zActive)
    {
        if (zActive == mActive) return;
        mActive = zActive;
        int generation = Interlocked.Increment(ref mGeneration);
        lock (mLock) mSeen.Clear();
        if (zActive) new Thread(() => Run(generation)) { IsBackground = true, Name = "PS4Discovery" }.Start();
    }

    private void OnDestroy() { SetActive(false); }

    private static IPEndPoint Target()
    {
        string address = Environment.GetEnvironmentVariable("PS4DISCOVERY_ADDRESS");
        if (!IPAddress.TryParse(address ?? string.Empty, out IPAddress ip)) ip = IPAddress.Loopback;
        if (!int.TryParse(Environment.GetEnvironmentVariable("PS4DISCOVERY_PORT"), out int port)) port = 987;
        return new IPEndPoint(ip, port);
    }

    private void Run(int zGeneration)
    {
        byte[] request = Encoding.UTF8.GetBytes("PS4DISCOVERY SEARCH");
        IPEndPoint target = Target();
        using UdpClient udp = new UdpClient(0) { EnableBroadcast = true };
        udp.Client.ReceiveTimeout = 200;
        DateTime nextSend = DateTime.MinValue;
        while (zGeneration == Volatile.Read(ref mGeneration))
        {
            if (DateTime.UtcNow >= nextSend)
            {
                if (Application.platform != RuntimePlatform.Android || AndroidWifiPlugin.SocketsOnWifi)
                    try { udp.Send(request, request.Length, target); } catch (SocketException) { }
                nextSend = DateTime.UtcNow.AddSeconds(1.0);
            }
            try
            {
                IPEndPoint from = null;
                string[] parts = Encoding.UTF8.GetString(udp.Receive(ref from)).Trim().Split('|');
                if (parts.Length < 3) continue;
                string ip = parts[1].Length > 0 ? parts[1] : from.Address.ToString();
                lock (mLock)
                    if (zGeneration == mGeneration) mSeen[ip] = (new PS4Info(parts[0], ip, parts[2]), DateTime.UtcNow);
            }
            catch (SocketException) { }
        }
    }
}
