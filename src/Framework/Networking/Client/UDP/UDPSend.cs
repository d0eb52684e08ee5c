/*
 * Queues outgoing UDP datagrams from a calling thread and sends them from a background thread,
 * with m_queuedSends as the locked handoff between the two. TryStartDataSend copies bytes into a
 * pooled SendData and appends it. ThreadFunc, run repeatedly, creates the socket when needed,
 * sends each pending item and returns it to the pool. Any failure closes the socket, sets
 * WifiInformation.NetworkProblemsDetected and rethrows, so later ThreadFunc calls return at once
 * while that flag stays set.
 */
using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using System.Collections.Generic;

public class UDPSend {
    /// <summary>
    /// Short wait so a caller is not blocked while ThreadFunc holds the queue lock; if the wait
    /// runs out, the send is not queued.
    /// </summary>
    private static readonly int s_monitorEnterTimeoutMS = 1;
    public delegate void LogDelegate(object msg);

    public static bool SEND_ACTIVE = false;
    private Socket m_socket;
    private List<SendData> m_queuedSends = new List<SendData>();
    private float m_remainingTimeSec = 0f;
    private LogDelegate m_logEvent;
    private TypeFactory m_factory;

    public UDPSend(LogDelegate logDelegate, int queueSize) {
        m_logEvent = logDelegate;
        m_factory = new TypeFactory();
        // queueSize caps how many sends can be pending; once every pooled SendData is queued,
        // TryStartDataSend returns false until ThreadFunc returns some.
        m_factory.AddPool<SendData>(queueSize);
    }

    public bool GetCanStartSend() {
        return true;
    }

    public bool TryStartDataSend(byte[] data, int offset, int dataSize, string ip, int port, bool broadcast = false) {
        bool started = false;
        // A low port is only logged; the data is still queued.
        if (port < ProjectNetworkHelpers.GetUDPSendStartPort()) {
            ProjectNetworkHelpers.LogError("Bad send port: " + port);
        }
        // Returns false, dropping the data, when the lock stays busy past 1 ms or no pooled item
        // is free, so the caller must retry.
        if (Monitor.TryEnter(m_queuedSends, s_monitorEnterTimeoutMS)) {
            try {
                if (m_factory.GetMemberAvailable(typeof(SendData))) {
                    SendData sendData = m_factory.GetMember<SendData>();
                    sendData.Broadcast = broadcast;
                    Array.Copy(data, offset, sendData.Data, 0, dataSize);
                    sendData.SendCompleted = false;
                    sendData.SendDataSize = dataSize;
                    // ThreadFunc sends from SendOffset, e.g. dataSize 100 gives a SendTo of offset
                    // 0, length 100.
                    sendData.SendOffset = 0;
                    sendData.IP = ip;
                    sendData.Port = port;
                    m_queuedSends.Add(sendData);
                    started = true;
                }
            } finally {
                Monitor.Exit(m_queuedSends);
            }
        }
        return started;
    }

    public void Update(float deltaTimeSec) {
        if (m_remainingTimeSec > 0f) {
            m_remainingTimeSec -= deltaTimeSec;
        }
    }

    public void Reset() {
        // Uses a blocking lock, unlike TryStartDataSend, and returns every item to the pool before
        // clearing so the pool's full capacity is restored.
        lock (m_queuedSends) {
            for (int n = 0; n < m_queuedSends.Count; n++) {
                m_factory.ReturnMember(m_queuedSends[n]);
            }
            m_queuedSends.Clear();
        }
    }

    public void Destroy() {
        CloseSocket();
    }

    private class SendData : IPoolItem {
        public int SendDataSize = -1;
        public int SendOffset = -1;
        public string IP = string.Empty;
        public bool SendCompleted = false;
        public bool Broadcast = false;
        public int Port;
        public byte[] Data = new byte[NetworkConfig.UDPBufferSizeBytes];

        public SendData() { }

        public void Reset() {
            SendDataSize = -1;
            SendOffset = -1;
            SendCompleted = false;
            Broadcast = false;
            IP = string.Empty;
            Port = 0;
        }
    }

    public void ThreadFunc() {
        if (!WifiInformation.IsWifiAvailable || WifiInformation.NetworkProblemsDetected) {
            CloseSocket();
            return;
        }
        Exception e = null;
        try {
            // Closing here makes the null check below build a fresh socket.
            if (DeviceConnectivityPlugin.ConsumeUdpSendIpChanged()) {
                CloseSocket();
            }

            if (m_socket == null) {
                m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // The socket is never bound, so the OS picks the local port on the first SendTo.
                m_socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                m_socket.SendBufferSize = NetworkConfig.UDPSendSocketBufferSize;
            }
            lock (m_queuedSends) {
                int n = 0;
                while (n < m_queuedSends.Count) {
                    // Removal does not advance n because RemoveAt shifts the next item into index
                    // n; only completed items are stepped over.
                    if (!m_queuedSends[n].SendCompleted) {
                        if (m_queuedSends[n].Broadcast) {
                            // Once set, the broadcast option stays on this socket for later
                            // non-broadcast sends until the socket is recreated.
                            m_socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                        }
                        IPAddress ipAddr = (m_queuedSends[n].Broadcast ? IPAddress.Broadcast : IPAddress.Parse(m_queuedSends[n].IP));
                        IPEndPoint endPoint = new IPEndPoint(ipAddr, m_queuedSends[n].Port);
                        SEND_ACTIVE = true;
                        // UDP sends a datagram whole, so r is expected to equal the remaining
                        // length; anything less is treated as an error below.
                        int r = m_socket.SendTo(m_queuedSends[n].Data, m_queuedSends[n].SendOffset, m_queuedSends[n].SendDataSize - m_queuedSends[n].SendOffset,
                            SocketFlags.None, endPoint);
                        m_queuedSends[n].SendOffset += r;
                        if (m_queuedSends[n].SendOffset >= m_queuedSends[n].SendDataSize) {
                            m_factory.ReturnMember(m_queuedSends[n]);
                            m_queuedSends.RemoveAt(n);
                        } else {
                            throw new Exception("UDP isn't a stream!");
                        }
                    } else {
                        n++;
                    }
                }
            }
        }
        catch (Exception exception) {
            // The socket is nulled so the next ThreadFunc call, once the network flag is cleared,
            // builds a new one.
            e = exception;
            try {
                m_socket.Close();
            }
            catch {
            }
            m_socket = null;
        }

        if (e != null) {
            WifiInformation.NetworkProblemsDetected = true;
            throw e;
        }
    }

    private void CloseSocket() {
        if (m_socket != null) {
            try {
                m_socket.Shutdown(SocketShutdown.Both);
            }
            catch {
            }
            try {
                m_socket.Close();
            }
            catch {
            }
            m_socket = null;
        }
    }
}
