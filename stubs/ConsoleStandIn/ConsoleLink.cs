// Stand-in for the TV console game's end of the phone's UDP link (used by ConsoleStandIn.cs): the join handshake, whole
// messages split into the project's UDPPart datagrams and acknowledged with its UDPAcknowledgement, heartbeats.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;

public sealed class ConsoleLink
{
    private sealed class Outgoing
    {
        public byte[] data;
        public int partTransferID, numParts;
        public bool[] sent, acked;
        public double lastActivity, lastAck;
        public Action done;
    }

    private sealed class Incoming
    {
        public byte[] data = new byte[MaxMessageSize];
        public bool[] got;
        public int left, size;
        public double lastActivity;
    }

    // The phone keeps each received message, header included, in a 131072-byte buffer; an ack covers 256 parts.
    public const int MaxMessageSize = 131072;
    private const int MaxParts = 256, PartsPerTick = 16, RecentTransfers = 10;
    private const double GiveUpSec = 30.0, PartTimeoutSec = 10.0;

    private static readonly byte[] s_join = Encoding.ASCII.GetBytes("JOIN");
    private static readonly byte[] s_response = Encoding.ASCII.GetBytes("JRSP");
    private static readonly byte[] s_refusal = Encoding.ASCII.GetBytes("JREF");

    private readonly Socket m_socket;
    private readonly Stopwatch m_clock = Stopwatch.StartNew();
    private readonly Queue<Outgoing> m_queue = new Queue<Outgoing>();
    private readonly Dictionary<int, Incoming> m_incoming = new Dictionary<int, Incoming>();
    private readonly Queue<int> m_recent = new Queue<int>();
    private readonly UDPPart m_part = new UDPPart();
    private readonly UDPAcknowledgement m_ack = new UDPAcknowledgement();
    private readonly byte[] m_buffer = new byte[65536];
    private Outgoing m_current;
    private int m_partTransferID;
    private byte m_joinData;
    private double m_lastSend;
    private int m_lastAckID = -1;
    private ulong[] m_lastAckMask = new ulong[4];

    public int RefuseReason = -1;
    public IPEndPoint Phone { get; private set; }
    public event Action<byte, bool> Joined;
    public event Action<byte[], int> Received;

    private double Now => m_clock.Elapsed.TotalSeconds;

    public ConsoleLink(IPAddress zAddress, int zPort)
    {
        m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        m_socket.Bind(new IPEndPoint(zAddress, zPort));
    }

    public void Send(byte[] zMessage, Action zDone = null)
    {
        int numParts = (zMessage.Length + NetworkConfig.UDPDataSizeBytes - 1) / NetworkConfig.UDPDataSizeBytes;
        m_queue.Enqueue(new Outgoing { data = zMessage, numParts = numParts, sent = new bool[numParts], acked = new bool[numParts], done = zDone });
    }

    public void Forget()
    {
        Phone = null;
        m_queue.Clear();
        m_current = null;
        m_incoming.Clear();
        m_recent.Clear();
        m_lastAckID = -1;
        m_lastAckMask = new ulong[4];
    }

    // One pass: read what has come in (waiting up to a millisecond), send parts, resend, heartbeat.
    public void Tick()
    {
        try
        {
            if (m_socket.Poll(1000, SelectMode.SelectRead))
            {
                while (m_socket.Available > 0)
                {
                    EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    int size = m_socket.ReceiveFrom(m_buffer, ref from);
                    OnDatagram((IPEndPoint)from, size);
                }
            }
        }
        catch (SocketException) { }

        if (Phone == null) return;
        double now = Now;
        PumpSend(now);
        foreach (KeyValuePair<int, Incoming> pair in new List<KeyValuePair<int, Incoming>>(m_incoming))
            if (now - pair.Value.lastActivity > PartTimeoutSec) m_incoming.Remove(pair.Key);
        if (Phone != null && now - m_lastSend >= NetworkConfig.ConnectionHeartbeatFrequency) SendAck(m_lastAckID, m_lastAckMask);
    }

    private void OnDatagram(IPEndPoint zFrom, int zSize)
    {
        if (zSize == 5 && StartsWith(s_join))
        {
            OnJoin(zFrom, m_buffer[4]);
            return;
        }
        if (Phone == null || !zFrom.Address.Equals(Phone.Address)) return;

        int code = 0;
        if (UDPAcknowledgement.GetIsAckData(m_buffer, zSize))
        {
            UDPAcknowledgement.ReadAck(m_buffer, out int id, out ulong m0, out ulong m1, out ulong m2, out ulong m3);
            OnAck(id, new ulong[] { m0, m1, m2, m3 });
        }
        else if (UDPPart.GetIsPartData(m_buffer, zSize, ref code))
        {
            OnPart();
        }
    }

    private void OnJoin(IPEndPoint zFrom, byte zJoinData)
    {
        IPEndPoint phone = new IPEndPoint(zFrom.Address, NetworkConfig.UDPServerSendStartPort);
        if (RefuseReason >= 0)
        {
            SendRaw(s_refusal, (byte)RefuseReason, phone);
            Console.WriteLine("JOIN from " + zFrom.Address + " refused: " + (ClientUDPCommsProvider.RefuseReason)RefuseReason);
            return;
        }
        // The same join again: the phone missed the answer, and threw away what came before it, so all is sent again.
        bool repeated = phone.Equals(Phone) && zJoinData == m_joinData;
        if (repeated)
        {
            m_queue.Clear();
            m_current = null;
        }
        else
        {
            Forget();
            Phone = phone;
            m_joinData = zJoinData;
        }
        SendRaw(s_response, zJoinData, phone);
        if (Joined != null) Joined(zJoinData, repeated);
    }

    private void PumpSend(double zNow)
    {
        if (m_current == null)
        {
            if (m_queue.Count == 0) return;
            m_current = m_queue.Dequeue();
            m_current.partTransferID = ++m_partTransferID;
            m_current.lastAck = zNow;
        }
        Outgoing o = m_current;
        int sent = 0;
        for (int i = 0; i < o.numParts && sent < PartsPerTick; i++)
        {
            if (o.sent[i] || o.acked[i]) continue;
            int offset = i * NetworkConfig.UDPDataSizeBytes;
            m_part.MakePart(o.data, offset, Math.Min(NetworkConfig.UDPDataSizeBytes, o.data.Length - offset), o.partTransferID, i, o.numParts);
            SendTo(m_part.Buffer, m_part.DataSize, Phone);
            o.sent[i] = true;
            sent++;
        }
        if (sent > 0)
        {
            o.lastActivity = zNow;
        }
        else if (zNow - o.lastAck > GiveUpSec)
        {
            Console.WriteLine("ERROR the phone acknowledged nothing for " + GiveUpSec + " s: message of " + o.data.Length + " bytes dropped");
            Finish(o);
        }
        else if (zNow - o.lastActivity > NetworkConfig.UDPAcknowledgeInitialTimeoutSec)
        {
            for (int i = 0; i < o.numParts; i++) o.sent[i] = o.acked[i];
        }
    }

    private void OnAck(int zTransferID, ulong[] zPending)
    {
        Outgoing o = m_current;
        if (o == null || zTransferID != o.partTransferID) return;
        o.lastAck = o.lastActivity = Now;
        bool all = true;
        for (int i = 0; i < o.numParts; i++)
        {
            o.acked[i] = ((zPending[i >> 6] >> (i & 63)) & 1ul) == 0;
            all &= o.acked[i];
        }
        if (all) Finish(o);
    }

    private void Finish(Outgoing zOutgoing)
    {
        m_current = null;
        if (zOutgoing.done != null) zOutgoing.done();
    }

    private void OnPart()
    {
        int id = -1, index = -1, numParts = -1, offset = 0, size = 0;
        UDPPart.ReadPartInfo(m_buffer, ref id, ref index, ref numParts);
        if (numParts > MaxParts) return;
        if (m_recent.Contains(id))
        {
            SendAck(id, new ulong[4]);
            return;
        }
        if (!m_incoming.TryGetValue(id, out Incoming t))
        {
            t = new Incoming { got = new bool[numParts], left = numParts };
            m_incoming[id] = t;
        }
        if (t.got.Length != numParts) return;
        try { UDPPart.ReadPartData(m_buffer, t.data, ref offset, ref size); }
        catch (ArgumentOutOfRangeException) { return; }

        if (index == numParts - 1) t.size = offset + size;
        if (!t.got[index]) { t.got[index] = true; t.left--; }
        t.lastActivity = Now;
        ulong[] pending = new ulong[4];
        for (int i = 0; i < numParts; i++)
            if (!t.got[i]) pending[i >> 6] |= 1ul << (i & 63);
        SendAck(id, pending);

        if (t.left > 0) return;
        m_incoming.Remove(id);
        m_recent.Enqueue(id);
        if (m_recent.Count > RecentTransfers) m_recent.Dequeue();
        if (Received != null) Received(t.data, t.size);
    }

    private void SendAck(int zTransferID, ulong[] zPending)
    {
        m_lastAckID = zTransferID;
        m_lastAckMask = zPending;
        m_ack.MakeAck(zTransferID, zPending[0], zPending[1], zPending[2], zPending[3]);
        SendTo(m_ack.Buffer, UDPAcknowledgement.DataSize, Phone);
    }

    private void SendRaw(byte[] zSignature, byte zData, IPEndPoint zTo)
    {
        byte[] datagram = new byte[] { zSignature[0], zSignature[1], zSignature[2], zSignature[3], zData };
        SendTo(datagram, datagram.Length, zTo);
    }

    private void SendTo(byte[] zData, int zSize, IPEndPoint zTo)
    {
        try { m_socket.SendTo(zData, 0, zSize, SocketFlags.None, zTo); }
        catch (SocketException e) { Console.WriteLine("ERROR sending to " + zTo + ": " + e.Message); }
        m_lastSend = Now;
    }

    private bool StartsWith(byte[] zSignature)
    {
        for (int i = 0; i < zSignature.Length; i++)
            if (m_buffer[i] != zSignature[i]) return false;
        return true;
    }
}
