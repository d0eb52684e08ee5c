using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using System.Collections.Generic;

/// <summary>Receive UDP datagrams, which actually might be any shape or size from any IP.
/// The expectation is other code uses it!
/// Instantiate any way you want such that the main thread can't access it while the bg thread is using it
/// </summary>
public class UDPReceive {
    public delegate System.Net.IPAddress GetIPAddressDelegate();

    /// <summary>
    /// Update waits at most 1 ms for the receive thread. On failure it raises OnReceiveBusy, and
    /// the queue is drained on a later Update.
    /// </summary>
    private static readonly int s_monitorEnterTimeoutMS = 1;

    public delegate void LogDelegate(object msg);

    /// <summary>
    /// Codes stored in RECEIVE_THREAD_PROBLEM, where 0 means the last read got data. These status
    /// statics are shared by every instance and written from the receive thread.
    /// </summary>
    public const int PROBLEM_1_IP_CHANGED = 1;
    public const int PROBLEM_2_SOCKET_UNBOUND = 2;
    public const int PROBLEM_3_NULL_IP = 3;
    public const int PROBLEM_4_RENEWING_SOCKET = 4;
    public const int PROBLEM_5_PORT_REASSIGNED = 5;
    public const int PROBLEM_6_NETWORK_PROBLEMS_DETECTED = 6;
    public static int RECEIVE_THREAD_PROBLEM = 0;
    public static bool RECEIVE_ACTIVE = false;
    public static bool RECEIVE_HAVE_PORT = false;
    public static bool RECEIVING_DATA = false;
    public static bool RECEIVE_SOCKET_AVAILABLE = false;

    // The socket could have some problems; clients/host can recover from those problems by
    // searching for new ranges
    private Socket m_socket;

    private EndPoint m_ep;
    private int m_dataSize = -1;
    private bool m_havePort;
    private int m_port = -1;
    private List<ReceivedData> m_receivedBuffers = new List<ReceivedData>();
    private int m_lastPort = -1;
    private bool m_verboseLogging;
    private LogDelegate m_logEvent;
    private IPAddress m_boundIP;
    private GetIPAddressDelegate m_getIPAddress;
    private TypeFactory m_factory;
    private int m_portOffset = -1;

    public UDPReceive(LogDelegate logDelegate, bool verboseLogging, int queueSize, GetIPAddressDelegate getIPAddressDelegate) {
        m_logEvent = logDelegate;
        m_verboseLogging = verboseLogging;
        m_getIPAddress = getIPAddressDelegate;
        m_factory = new TypeFactory();
        m_factory.AddPool<ReceivedData>(queueSize);

        StaticCheatObject.RegisterForCheat("Teldarel/HACKS/KillSocket", CloseSocket, KeyCode.None);
    }

    public delegate void DataReceiveDelegate(byte[] data, int dataSize, string ipAddress, int portOffset);

    public event DataReceiveDelegate OnDataReceived;

    public bool HavePort {
        get {
            return m_havePort;
        }
    }

    public delegate void ReceiveBusyDelegate(int portOffset);

    public event ReceiveBusyDelegate OnReceiveBusy;

    public void SetPort(int port, int portOffset) {
        Dbg.AssertMessage(portOffset > -1, "Bad port offset!");
        m_portOffset = portOffset;
        m_port = port;
        m_havePort = true;
    }

    public void SetDoNotHavePort() {
        m_havePort = false;
    }

    public void Destroy() {
        CloseSocket();
    }

    // call on main thread
    public void Update() {
        if (System.Threading.Monitor.TryEnter(m_receivedBuffers, s_monitorEnterTimeoutMS)) {
            try {
                if (m_receivedBuffers.Count > 0) {
                    // OnDataReceived runs while the lock is held, so the receive thread cannot
                    // queue more data until handlers return.
                    while (m_receivedBuffers.Count > 0) {
                        ReceivedData data = m_receivedBuffers[0];
                        if (m_verboseLogging) {
                            m_logEvent("UDPReceive - got some data: size " + data.DataSize
                                + " from " + data.IPAddress
                                + " port " + m_port
                                + " " + string.Format("{0:X}", data.Data[0])
                                + " " + string.Format("{0:X}", data.Data[1])
                                + " " + string.Format("{0:X}", data.Data[2])
                                + " " + string.Format("{0:X}", data.Data[3])
                            );
                        }
                        m_factory.ReturnMember(data);
                        m_receivedBuffers.RemoveAt(0);
                        OnDataReceived(data.Data, data.DataSize, data.IPAddress, m_portOffset);
                    }
                }
            } finally {
                System.Threading.Monitor.Exit(m_receivedBuffers);
            }
        } else {
            if (OnReceiveBusy != null) {
                OnReceiveBusy(m_portOffset);
            }
        }
    }

    // if the network changes, you need to reset the thread...
    // and if there's a port number change, you should reset the thread too!
    public void ThreadFunc() {
        // With the network down, the socket is closed and the queue left as is, so the thread is
        // expected to call again.
        if (!WifiInformation.IsWifiAvailable || WifiInformation.NetworkProblemsDetected) {
            RECEIVE_THREAD_PROBLEM = PROBLEM_6_NETWORK_PROBLEMS_DETECTED;

            CloseSocket();
            return;
        }

        // don't bother doing anything until we definitely have the port
        if (!m_havePort) {
            // Without a port, the socket is closed and nothing else happens on this call.
            CloseSocket();
        }

        if (m_havePort) {
            RECEIVE_HAVE_PORT = true;

            // m_lastPort starts at -1, so the first call also lands here. Dropping the socket
            // makes the block below bind on the new port.
            if (m_port != m_lastPort) {
                m_lastPort = m_port;
                CloseSocket();
                RECEIVE_THREAD_PROBLEM = PROBLEM_5_PORT_REASSIGNED;
            }

            // close if the IP has changed, force a new socket to be created
            if (DeviceConnectivityPlugin.ConsumeUdpReceiveIpChanged()) {
                CloseSocket();
                RECEIVE_THREAD_PROBLEM = PROBLEM_1_IP_CHANGED;
            }
            // close if the OS closes the socket...
            if (m_socket != null && !m_socket.IsBound) {
                CloseSocket();
                RECEIVE_THREAD_PROBLEM = PROBLEM_2_SOCKET_UNBOUND;
            }
            // get the IP
            IPAddress ip = m_getIPAddress();
            // if we can't retrieve an IP, close the socket
            if (ip == null) {
                CloseSocket();
                RECEIVE_THREAD_PROBLEM = PROBLEM_3_NULL_IP;
                return;
            }
            // if we have had an IP already, and it's connected, but it is definitely not the same as the last IP
            // then reset the socket
            if (m_boundIP == null) {
                m_boundIP = ip;
            }
            // you need to use the same port as others on the same device you intend to talk to
            // aka share port for multiple recipients on same device

            // open if the socket is gone or the IPs are different
            if (m_socket == null || !m_boundIP.Equals(ip)) {
                // create socket
                m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // allow re-using the same listening port even if it's already used for receiving UDP packets on this device
                m_socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

                // set a receive timeout... otherwise it causes problems because Receive blocks the thread on which you call it
                m_socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, NetworkConfig.UDPReceiveTimeoutMS);

                m_socket.ReceiveBufferSize = NetworkConfig.UDPReceiveSocketBufferSize;
                // bind the socket
                IPEndPoint endpoint = new IPEndPoint(ip, m_port);
                m_socket.Bind(endpoint);
                m_ep = endpoint;
                m_boundIP = ip;
                // This marks a fresh bind, and it is reset to 0 by the first datagram read.
                RECEIVE_THREAD_PROBLEM = PROBLEM_4_RENEWING_SOCKET;
            }

            // only receive if there is data available of some sort
            Exception e = null;
            try {
                // Reading only while bytes are queued keeps ReceiveFrom from waiting on an empty
                // socket.
                while (m_socket.Available > 0) {
                    RECEIVE_SOCKET_AVAILABLE = true;
                    // read from the socket
                    lock (m_receivedBuffers) {
                        // if we can get a member, and we have data ready...
                        if (m_factory.GetMemberAvailable(typeof(ReceivedData))) {
                            RECEIVE_ACTIVE = true;

                            ReceivedData receivedData = m_factory.GetMember<ReceivedData>();
                            // ReceiveFrom replaces m_ep with the sender's endpoint, so the cast
                            // below gives the remote address.
                            int r = m_socket.ReceiveFrom(receivedData.Data, ref m_ep);
                            if (r > 0) {
                                RECEIVING_DATA = true;
                                RECEIVE_THREAD_PROBLEM = 0;
                                // we got some data...
                                m_dataSize = r;
                                receivedData.DataSize = m_dataSize;
                                // assign data to queue
                                IPEndPoint remote = m_ep as IPEndPoint;
                                receivedData.IPAddress = remote.Address.ToString();
                                m_receivedBuffers.Add(receivedData);
                            } else {
                                throw new Exception("UDPReceive: received 0 bytes!");
                            }
                        } else {
                            // A full pool is handled like a socket error: the socket closes and
                            // NetworkProblemsDetected is set. Later calls then return early until
                            // that flag is cleared.
                            throw new Exception("No buffers available for UDPReceive worker thread - have to wait for main thread to consume some");
                        }
                    }
                }
            }
            catch (Exception exception) {
                e = exception;
                CloseSocket();
            }
            // The socket is already closed here, and only the message of the first exception is
            // carried into the rethrow.
            if (e != null) {
                WifiInformation.NetworkProblemsDetected = true;
                throw new Exception("UDPReceive exception: " + e.Message);
            }
        }
    }

    /// <summary>
    /// Errors from Shutdown and Close are swallowed, so m_socket always ends up null and repeat
    /// calls do nothing.
    /// </summary>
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

    /// <summary>
    /// Every queued buffer goes back to the pool under the same lock the receive thread uses.
    /// </summary>
    public void Reset() {
        lock (m_receivedBuffers) {
            for (int n = 0; n < m_receivedBuffers.Count; n++) {
                m_factory.ReturnMember(m_receivedBuffers[n]);
            }
            m_receivedBuffers.Clear();
        }
    }

    public void DeleteDataFromAddress(string ipAddress) {
        lock (m_receivedBuffers) {
            int n = 0;
            // The index only advances when nothing was removed, so adjacent matching entries are
            // all dropped.
            while (n < m_receivedBuffers.Count) {
                if (m_receivedBuffers[n].IPAddress.Equals(ipAddress)) {
                    m_factory.ReturnMember(m_receivedBuffers[n]);
                    m_receivedBuffers.RemoveAt(n);
                } else {
                    n++;
                }
            }
        }
    }

    private class ReceivedData : IPoolItem {
        public byte[] Data = new byte[NetworkConfig.UDPBufferSizeBytes];
        public int DataSize = 0;
        public string IPAddress = string.Empty;

        public ReceivedData() { }

        /// <summary>
        /// Data is not cleared, and only DataSize marks how many bytes are valid.
        /// </summary>
        public void Reset() {
            DataSize = 0;
            IPAddress = string.Empty;
        }
    }
}
