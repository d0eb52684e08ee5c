using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

// The phone's end of the link as the app's scene has it (OneRPCConsoleConnectivityController with its ConsoleConnector,
// the StateManager holding the connection state), run frame by frame against the console stand-in's ConsoleLink on
// loopback. With zDropOnce, the console listens behind a relay that loses the first copy of part 1 of a transfer.
public sealed class LinkRig : IDisposable
{
    /// <summary>
    /// Both ends frame JSON with this transfer id. Only messages carrying it are decoded into
    /// ConsoleGot.
    /// </summary>
    private const int JSONTransferID = -7503;

    public readonly OneRPCConsoleConnectivityController Phone;
    public readonly ConsoleLink Console;
    public readonly List<object> PhoneEvents = new List<object>();
    public readonly List<string> ConsoleGot = new List<string>();
    public int PartOneCopies;

    private readonly GameObject root;
    private readonly Socket relay;
    private readonly IPEndPoint consoleEndPoint;
    private readonly byte[] buffer = new byte[65536];

    // Another run on this machine (a console stand-in still closing) may hold the console's port for a while.
    private static T WhenPortFree<T>(Func<T> zBind)
    {
        // Up to 40 retries, one second apart; the 41st failure is thrown.
        for (int tries = 0; ; tries++)
        {
            try
            {
                return zBind();
            }
            catch (SocketException) when (tries < 40)
            {
                System.Threading.Thread.Sleep(1000);
            }
        }
    }

    public LinkRig(bool zDropOnce = false)
    {
        root = Scene(typeof(OneRPCConsoleConnectivityController));
        Phone = root.GetComponentInChildren<OneRPCConsoleConnectivityController>();
        Phone.ConsoleConnectivityEvent.RegisterListener(e => PhoneEvents.Add(e));
        Phone.PrototypeConnectivityEvent.RegisterListener(e => PhoneEvents.Add(e));

        int consolePort = NetworkConfig.UDPClientSendStartPort;
        // The relay takes the console's usual port, so the phone sends to it. The console listens
        // one port higher and gets what the relay forwards.
        if (zDropOnce)
        {
            relay = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            WhenPortFree(() => { relay.Bind(new IPEndPoint(IPAddress.Loopback, NetworkConfig.UDPClientSendStartPort)); return relay; });
            consolePort++;
        }
        consoleEndPoint = new IPEndPoint(IPAddress.Loopback, consolePort);
        Console = WhenPortFree(() => new ConsoleLink(IPAddress.Loopback, consolePort));
        // Every join, first or again, is answered with the same player and slot.
        Console.Joined += (data, again) => Console.Send(Message(new AssignPlayerIDAndSlotMessage
        {
            PlayerID = 3, SlotID = 2, UDPPortOffset = 0, DisplayName = "Player 3", PSNID = "PSN_3"
        }));
        Console.Received += (data, size) =>
        {
            // ProcessMessage gives the header size and JSON length, so only the JSON is decoded.
            int id = 0, header = 0, length = 0;
            if (DataComms.ProcessMessage(data, size, ref id, ref header, ref length) && id == JSONTransferID)
                ConsoleGot.Add(Encoding.UTF8.GetString(data, header, length));
        };
    }

    // A loaded scene of the StateManager (with the data its Awake reads) and zTypes, their serialized fields filled as
    // the start program's SceneBuilder does, without the rest of App-Master.
    public static GameObject Scene(params Type[] zTypes)
    {
        GameObject root = new GameObject("LinkTest");
        // Inactive while components are added and wired, so Awake runs at LoadScene with the
        // fields already filled.
        root.SetActive(false);
        SceneBuilder.Clear();
        // StateManager and the data its Awake reads always come first.
        foreach (Type type in new[] { typeof(StateManager), typeof(UGCChallengeDataList), typeof(ScenarioDataManager) }.Concat(zTypes))
        {
            Component component = SceneBuilder.Add(type, root);
            SceneBuilder.Wire(component, component.gameObject, 0);
        }
        UnityHost.LoadScene(root);
        return root;
    }

    public DebugConsoleConnectionState Connection => StateManager.Instance.ConsoleConnectivityState.ConnectionState;

    public void Connect()
    {
        Phone.Connect("127.0.0.1", 0, string.Empty, DebugConsoleConnectionState.eStartedConnection.MANUAL_IP_ENTRY);
    }

    public bool RunUntil(Func<bool> zDone, double zSeconds = 8.0)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < zSeconds)
        {
            // Set before every frame, so the app's Wi-Fi state reads as available whatever the
            // machine's network is.
            WifiInformation.previousTest.wifiAvailable = WifiInformation.eWifiAvailability.AVAILABLE;
            // Each pass is one 1/60 s frame however long it really took. Then the relay forwards
            // and the console handles what arrived; the short sleep lets the sockets deliver.
            UnityHost.Step(1f / 60f);
            Relay();
            Console.Tick();
            if (zDone()) return true;
            Thread.Sleep(10);
        }
        return false;
    }

    public T Event<T>() where T : class
    {
        // The first event of that type, or null if none came.
        return PhoneEvents.Find(e => e is T) as T;
    }

    private void Relay()
    {
        while (relay != null && relay.Available > 0)
        {
            int size = relay.Receive(buffer);
            int code = 0, id = 0, index = -1, parts = 0;
            if (UDPPart.GetIsPartData(buffer, size, ref code))
            {
                UDPPart.ReadPartInfo(buffer, ref id, ref index, ref parts);
                // Only the first copy of part index 1 is dropped; its resends pass. PartOneCopies
                // counts every copy seen.
                if (index == 1 && PartOneCopies++ == 0) continue;
            }
            relay.SendTo(buffer, size, SocketFlags.None, consoleEndPoint);
        }
    }

    private static byte[] Message(JSONMessage zMessage)
    {
        byte[] json = Encoding.UTF8.GetBytes(JSONConvertor.SerialiseObject(zMessage));
        byte[] message = new byte[DataComms.HeaderSize + json.Length];
        DataComms.CreateNetworkMessage(json, json.Length, JSONTransferID, message);
        return message;
    }

    private static object Field(object zOwner, string zName)
    {
        return zOwner.GetType().GetField(zName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(zOwner);
    }

    // Neither ClientUDPDataComms.OnDestroy nor ConsoleLink closes its receive socket: closed here so the ports are free.
    public void Dispose()
    {
        // Read while the phone's objects still exist; the receive sockets are closed after they
        // are destroyed.
        object comms = Field(Phone.GetContentSend().SocketDataSendQueue.SocketDataComms, "m_comms");
        Phone.SetDisconnected();
        UnityEngine.Object.DestroyImmediate(root);
        foreach (UDPReceive receive in (UDPReceive[])Field(comms, "m_udpReceives")) receive.Destroy();
        ((Socket)Field(Console, "m_socket")).Dispose();
        relay?.Dispose();
    }
}
