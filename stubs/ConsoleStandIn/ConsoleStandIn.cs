// Stand-in for the TV console game (the party game the phone is the controller of), as a program on this machine:
// answers PS4 discovery and the phone's join, assigns the player, sends typed messages and pictures, prints every
// message the phone sends and saves the pictures and sounds it sends. Usage: see s_usage below.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class ConsoleStandIn
{
    private const int JSONTransferID = -7503;

    private const string s_usage =
        "usage: ConsoleStandIn [--address IP] [--discovery-port N] [--name NAME] [--app-name NAME]\n" +
        "                      [--refuse full|one|notallowed] [--version X] [--out DIR]\n" +
        "  settings also from CONSOLE_ADDRESS (127.0.0.1), PS4DISCOVERY_PORT (987), CONSOLE_APP_NAME (PartyGame)\n" +
        "commands: send {JSON with TypeString} | image PATH [GUID] | drop [silent] | quit";

    private static readonly ConcurrentQueue<string> s_commands = new ConcurrentQueue<string>();
    private static readonly Dictionary<int, JObject> s_announced = new Dictionary<int, JObject>();
    private static readonly Dictionary<int, byte[]> s_unclaimed = new Dictionary<int, byte[]>();
    private static readonly HashSet<string> s_searchers = new HashSet<string>();
    private static ConsoleLink s_link;
    private static Socket s_discovery;
    private static string s_address, s_name = "PS4 stand-in", s_appName, s_version = NetworkLibrary.Version.Interface, s_outDir = "console-out";
    private static int s_nextPlayerID = 1, s_playerID, s_nextTransferID = 1000, s_sessionID = new System.Random().Next(1, 1000000);
    private static volatile bool s_quit;

    public static int Main(string[] zArgs)
    {
        s_address = Environment.GetEnvironmentVariable("CONSOLE_ADDRESS") ?? "127.0.0.1";
        s_appName = Environment.GetEnvironmentVariable("CONSOLE_APP_NAME") ?? "PartyGame";
        if (!int.TryParse(Environment.GetEnvironmentVariable("PS4DISCOVERY_PORT"), out int discoveryPort)) discoveryPort = 987;
        int refuse = -1;
        if (Array.IndexOf(zArgs, "--help") >= 0) { Console.WriteLine(s_usage); return 0; }
        for (int i = 0; i < zArgs.Length; i++)
        {
            string value = i + 1 < zArgs.Length ? zArgs[i + 1] : null;
            bool ok = value != null;
            switch (zArgs[i])
            {
                case "--address": s_address = value; break;
                case "--discovery-port": ok = int.TryParse(value, out discoveryPort); break;
                case "--name": s_name = value; break;
                case "--app-name": s_appName = value; break;
                case "--version": s_version = value; break;
                case "--out": s_outDir = value; break;
                case "--refuse":
                    refuse = value == "full" ? (int)ClientUDPCommsProvider.RefuseReason.NoFreeSlots
                        : value == "one" ? (int)ClientUDPCommsProvider.RefuseReason.OnlyOneAllowed
                        : value == "notallowed" ? (int)ClientUDPCommsProvider.RefuseReason.NotAllowed : -1;
                    ok = refuse >= 0;
                    break;
                default: ok = false; break;
            }
            if (!ok) { Console.Error.WriteLine(s_usage); return 2; }
            i++;
        }
        if (!IPAddress.TryParse(s_address, out IPAddress address)) { Console.Error.WriteLine("bad address " + s_address); return 2; }

        try
        {
            s_link = new ConsoleLink(address, NetworkConfig.UDPClientSendStartPort);
            s_discovery = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            s_discovery.Bind(new IPEndPoint(address, discoveryPort));
        }
        catch (SocketException e)
        {
            Console.Error.WriteLine("can't bind " + s_address + " (ports " + NetworkConfig.UDPClientSendStartPort + ", " + discoveryPort + "): " + e.Message);
            return 1;
        }
        s_link.RefuseReason = refuse;
        s_link.Joined += OnJoined;
        s_link.Received += OnReceived;
        Console.WriteLine("READY console '" + s_name + "' running '" + s_appName + "' at " + s_address + ": link port " + NetworkConfig.UDPClientSendStartPort
            + " (phone port " + NetworkConfig.UDPServerSendStartPort + "), discovery port " + discoveryPort + ", interface version " + s_version
            + (refuse >= 0 ? ", refusing joins: " + (ClientUDPCommsProvider.RefuseReason)refuse : string.Empty));

        Thread network = new Thread(NetworkLoop) { Name = "ConsoleStandIn" };
        network.Start();
        string line;
        while (!s_quit && (line = Console.ReadLine()) != null)
        {
            s_commands.Enqueue(line);
            if (line.Trim() == "quit") break;
        }
        network.Join();
        return 0;
    }

    private static void NetworkLoop()
    {
        while (!s_quit)
        {
            while (s_commands.TryDequeue(out string command)) Command(command.Trim());
            s_link.Tick();
            AnswerDiscovery();
        }
    }

    private static void Command(string zLine)
    {
        int space = zLine.IndexOf(' ');
        string verb = space < 0 ? zLine : zLine.Substring(0, space);
        string rest = space < 0 ? string.Empty : zLine.Substring(space + 1).Trim();
        if (verb.Length == 0) return;
        if (verb == "quit") { s_quit = true; return; }
        if (verb != "send" && verb != "image" && verb != "drop") { Console.WriteLine("ERROR unknown command '" + verb + "'\n" + s_usage); return; }
        if (s_link.Phone == null) { Console.WriteLine("ERROR no phone has joined"); return; }

        if (verb == "send") SendJson(rest);
        else if (verb == "image") SendImage(rest);
        else if (rest == "silent") Drop();
        else SendMessage(new DisconnectCommandMessage { Msg = NetworkLibrary.eDisconnectDisplayMessage.Default }, Drop);
    }

    private static void Drop()
    {
        Console.WriteLine("DROPPED the link to player " + s_playerID + " (no more answers or heartbeats)");
        s_link.Forget();
    }

    private static void OnJoined(byte zJoinData, bool zRepeated)
    {
        if (!zRepeated) s_playerID = s_nextPlayerID++;
        Console.WriteLine((zRepeated ? "JOINED AGAIN " : "JOINED ") + s_link.Phone.Address + " (join data " + zJoinData + "): player " + s_playerID + ", slot " + (s_playerID - 1));
        SendAssignment();
        SendMessage(new InterfaceVersionMessage { InterfaceVersion = s_version });
        SendMessage(new SessionStateMessage { SessionID = s_sessionID });
    }

    private static void SendAssignment()
    {
        SendMessage(new AssignPlayerIDAndSlotMessage
        {
            PlayerID = s_playerID, SlotID = s_playerID - 1, UDPPortOffset = 0, DisplayName = "Player " + s_playerID, PSNID = "PSN_" + s_playerID
        });
    }

    private static void SendMessage(JSONMessage zMessage, Action zDone = null)
    {
        string json = JSONConvertor.SerialiseObject(zMessage);
        Console.WriteLine("SEND " + zMessage.TypeString + " " + json);
        SendData(JSONTransferID, Encoding.UTF8.GetBytes(json), zDone);
    }

    private static bool SendData(int zTransferID, byte[] zData, Action zDone = null)
    {
        byte[] message = new byte[DataComms.HeaderSize + zData.Length];
        if (message.Length > ConsoleLink.MaxMessageSize)
        {
            Console.WriteLine("ERROR " + zData.Length + " bytes is too big for one transfer (at most " + (ConsoleLink.MaxMessageSize - DataComms.HeaderSize) + ")");
            return false;
        }
        DataComms.CreateNetworkMessage(zData, zData.Length, zTransferID, message);
        s_link.Send(message, zDone);
        return true;
    }

    private static void SendJson(string zJson)
    {
        JObject json;
        try { json = JObject.Parse(zJson); }
        catch (JsonException e) { Console.WriteLine("ERROR not a JSON object: " + e.Message); return; }
        string typeString = (string)json["TypeString"];
        if (typeString == null) { Console.WriteLine("ERROR the message has no TypeString"); return; }

        Type type = typeof(JSONMessage).Assembly.GetType(typeString);
        if (type == null || !typeof(JSONMessage).IsAssignableFrom(type))
            Console.WriteLine("WARN the app has no message class " + typeString + ": the phone will drop it");
        else
        {
            try
            {
                if (JsonUtility.FromJson(zJson, type) is IValidatable message && !message.GetIsValid())
                    Console.WriteLine("WARN " + typeString + " fails GetIsValid: the phone will drop it");
            }
            catch (JsonException e) { Console.WriteLine("WARN the phone can't read this " + typeString + ": " + e.Message); }
        }
        string compact = json.ToString(Formatting.None);
        Console.WriteLine("SEND " + typeString + " " + compact);
        SendData(JSONTransferID, Encoding.UTF8.GetBytes(compact));
    }

    // The message that announces the picture and the picture itself go in one batch, as the phone sends its own.
    private static void SendImage(string zArgs)
    {
        string[] args = zArgs.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (args.Length == 0 || args.Length > 2) { Console.WriteLine("ERROR usage: image PATH [GUID]"); return; }
        byte[] jpeg;
        try { jpeg = File.ReadAllBytes(args[0]); }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { Console.WriteLine("ERROR " + e.Message); return; }
        if (jpeg.Length < 2 || jpeg[0] != 0xFF || jpeg[1] != 0xD8) Console.WriteLine("WARN " + args[0] + " is not a JPEG file");

        ImageResourceContentTransferMessage message = new ImageResourceContentTransferMessage
        {
            TransferID = s_nextTransferID++, ImageGUID = args.Length > 1 ? args[1] : Path.GetFileNameWithoutExtension(args[0])
        };
        string json = JSONConvertor.SerialiseObject(message);
        byte[] jsonBytes = Encoding.UTF8.GetBytes(json);
        byte[] batch = new byte[UDPBatch.GetTotalBatchedSize(jsonBytes, jsonBytes.Length, jpeg, jpeg.Length)];
        int batchSize = 0;
        UDPBatch.MakeBatch(jsonBytes, jsonBytes.Length, JSONTransferID, jpeg, jpeg.Length, message.TransferID, batch, ref batchSize);
        if (SendData(s_nextTransferID++, batch))
            Console.WriteLine("SEND " + message.TypeString + " " + json + " + " + jpeg.Length + " bytes of " + args[0]);
    }

    private static void OnReceived(byte[] zData, int zSize)
    {
        int transferID = 0, headerSize = 0, messageSize = 0;
        if (!DataComms.ProcessMessage(zData, zSize, ref transferID, ref headerSize, ref messageSize))
        {
            Console.WriteLine("ERROR received " + zSize + " bytes that are not a DataComms message");
            return;
        }
        if (!UDPBatch.ParseBatch(zData, headerSize, messageSize, OnSegment)) OnSegment(zData, messageSize, headerSize, transferID);
    }

    private static void OnSegment(byte[] zData, int zLength, int zOffset, int zTransferID)
    {
        if (zTransferID == JSONTransferID)
        {
            OnJson(Encoding.UTF8.GetString(zData, zOffset, zLength));
            return;
        }
        byte[] content = new byte[zLength];
        Array.Copy(zData, zOffset, content, 0, zLength);
        if (s_announced.Remove(zTransferID, out JObject message)) Save(zTransferID, message, content);
        else s_unclaimed[zTransferID] = content;
    }

    private static void OnJson(string zJson)
    {
        JObject message;
        try { message = JObject.Parse(zJson); }
        catch (JsonException) { Console.WriteLine("RECV ? " + zJson.Replace('\n', ' ')); return; }
        string typeString = (string)message["TypeString"];
        Console.WriteLine("RECV " + typeString + " " + message.ToString(Formatting.None));

        if (typeString == nameof(ClientRequestPlayerIDMessage)) SendAssignment();
        if (typeString == nameof(ClientDisconnectMessage))
        {
            Console.WriteLine("LEFT player " + s_playerID);
            s_link.Forget();
        }
        // A message with a TransferID announces content sent beside it (the picture or sound of that transfer).
        JToken id = message["TransferID"];
        if (id == null || id.Type != JTokenType.Integer || (int)id <= 0
            || typeString == nameof(CancelContentSendMessage) || typeString == nameof(AcknowledgeContentTransferMessage)) return;
        if (s_unclaimed.Remove((int)id, out byte[] content)) Save((int)id, message, content);
        else s_announced[(int)id] = message;
    }

    private static void Save(int zTransferID, JObject zMessage, byte[] zContent)
    {
        string typeString = (string)zMessage["TypeString"];
        bool sound = typeString == nameof(ClientAudioClipContentTransferMessage);
        string extension = "bin";
        if (sound)
        {
            JToken codec = zMessage["Codec"];
            extension = (codec != null && codec.Type == JTokenType.Integer ? ((NetworkLibrary.AudioCodec)(int)codec).ToString() : (string)codec ?? "bin").ToLowerInvariant();
        }
        else if (zContent.Length > 1 && zContent[0] == 0xFF && zContent[1] == 0xD8)
        {
            extension = "jpg";
        }
        string guid = (string)(zMessage["ImageGUID"] ?? zMessage["imageId"]);
        string name = (sound ? "sound-" : "picture-") + zTransferID + (string.IsNullOrEmpty(guid) ? string.Empty : "-" + guid) + "." + extension;
        foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
        Directory.CreateDirectory(s_outDir);
        string path = Path.GetFullPath(Path.Combine(s_outDir, name));
        File.WriteAllBytes(path, zContent);
        Console.WriteLine("SAVED " + path + " (" + typeString + ", " + zContent.Length + " bytes)");
    }

    private static void AnswerDiscovery()
    {
        try
        {
            while (s_discovery.Available > 0)
            {
                byte[] buffer = new byte[2048];
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int size = s_discovery.ReceiveFrom(buffer, ref from);
                if (Encoding.UTF8.GetString(buffer, 0, size).Trim() != "PS4DISCOVERY SEARCH") continue;
                string ip = s_address == IPAddress.Any.ToString() ? string.Empty : s_address;
                s_discovery.SendTo(Encoding.UTF8.GetBytes(s_name + "|" + ip + "|" + s_appName), from);
                if (s_searchers.Add(from.ToString())) Console.WriteLine("DISCOVERY answered " + from);
            }
        }
        catch (SocketException) { }
    }
}
