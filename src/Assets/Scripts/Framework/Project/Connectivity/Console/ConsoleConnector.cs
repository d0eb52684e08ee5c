/*
 * Drives a join handshake with one host over the UDP comms provider reached through the scene's
 * connectivity controller. Initialise must run first, because it caches the controller and
 * provider and hooks the data and heartbeat callbacks. Connect then connects the sockets, picks a
 * random token and sets the joining flag. Update resends the join packet every 1.5 seconds while
 * joining. OnCommsActivity ends the attempt on a matching response or a refusal and raises the
 * connected or refused event, while a stopped heartbeat drops a pending join without raising
 * anything.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Creates and maintains a connection to a single host.
/// </summary>
public class ConsoleConnector : MonoBehaviour
{
    [SerializeField]
    private float reconnectTime;
    public UNETClient unetClient;

    // Cheats
    private CheatBool discardJoinCheat;

    private ClientUDPCommsProvider         m_commsProvider;
    private OneRPCConsoleConnectivityController m_controller;

    private bool  m_tryingToJoin;
    /// <summary>
    /// Counts down between join sends; it starts at zero, so the first send happens on the first
    /// Update after Connect.
    /// </summary>
    private float m_timeUntilJoinSec;
    private int   m_portOffset;
    /// <summary>
    /// Token sent with each join packet; a response counts as acceptance only if it matches this
    /// value.
    /// </summary>
    private byte  m_joinData;

    private WrappedEvent<string> onConnectionFailed = new WrappedEvent<string>();
    private WrappedEvent         onDisconnected = new WrappedEvent();
    private WrappedEvent         onConnected = new WrappedEvent();
    private WrappedEvent         onAttemptingConnect = new WrappedEvent();
    private WrappedEvent<ClientUDPCommsProvider.RefuseReason> onConnectionRefused = new WrappedEvent<ClientUDPCommsProvider.RefuseReason>();

    /// <summary>
    /// Delay between join sends, shared by every connector instance.
    /// </summary>
    private static float s_joinRetrySec = 1.5f;

    private string m_serverIP = string.Empty;

    public IListenableEvent<string>                     OnConnectionFailed { get { return onConnectionFailed; } }
    public IListenableEvent                             OnDisconnected     { get { return onDisconnected; } }
    public IListenableEvent                             OnConnected        { get { return onConnected; } }
    public IListenableEvent                             OnAttemptingConnect { get { return onAttemptingConnect; } }
    public IListenableEvent<ClientUDPCommsProvider.RefuseReason> OnConnectionRefused { get { return onConnectionRefused; } }

    void Start()
    {
        discardJoinCheat = new CheatBool("Tester/DiscardJoin", false);
    }

    /// <summary>
    /// Find the connectivity controller in the scene, listen for incoming socket data
    /// and for the heartbeat stopping.
    /// </summary>
    public void Initialise()
    {
        OneRPCConsoleConnectivityController controller = GameObject.FindObjectOfType<OneRPCConsoleConnectivityController>();

        if (controller != null)
        {
            m_controller = controller;

            ContentSend contentSend = m_controller.GetContentSend();

            // Stays null if the send queue's comms object is not a ClientUDPCommsProvider.
            m_commsProvider = contentSend.SocketDataSendQueue.SocketDataComms as ClientUDPCommsProvider;
            m_commsProvider.OnDataReceiveActivity += OnCommsActivity;

            m_controller.HeartbeatStoppedEvent.RegisterListener(OnHeartbeatStopped);
        }
    }

    /// <summary>
    /// Attempts to connect the unity physical device to the host.
    /// Connects the sockets and keeps sending a join request until the host accepts or refuses it.
    /// If accepted the connected event will fire.
    /// If refused the connection refused event will fire.
    /// </summary>
    /// <param name="zIp"></param>
    /// <param name="zPort"></param>
    /// <param name="zPassword"></param>
    public void Connect(string zIp, int zPort, string zPassword)
    {
        onAttemptingConnect.Trigger();

        // The offset is set to zero right before the check, so the connect branch is the one that
        // runs.
        m_portOffset = 0;
        if (m_portOffset > -1)
        {
            m_controller.ConnectSockets(m_portOffset);
            ProjectNetworkHelpers.SetOwnPortOffset(m_portOffset);

            m_tryingToJoin = true;
            // Random.value lies in 0 to 1 inclusive, so the token is 0 to 126; for example 0.5
            // gives 63.
            m_joinData     = (byte)(UnityEngine.Random.value * 126);
            // Ordinary data delivery stays off until the host accepts the join.
            m_commsProvider.SetEnableDataReceive(false);

            m_serverIP     = zIp;
        }
        else
        {
        }
    }

    void OnFailedToConnect(NetworkConnectionError zError)
    {
        onConnectionFailed.Trigger(zError.ToString());
    }

    void OnUNETConnected(NetworkConnection conn)
    {
        // cheats
        if (discardJoinCheat.Value)
        {
            return;
        }
        onConnected.Trigger();
    }

    void OnConnectedToServer()
    {
        // cheats
        if (discardJoinCheat.Value)
        {
            return;
        }
        onConnected.Trigger();
    }

    void OnDisconnectedFromServer(NetworkDisconnection info)
    {
        onDisconnected.Trigger();
    }

    void Update()
    {
        // Handle our retries
        if (m_tryingToJoin)
        {
            if (m_timeUntilJoinSec <= 0)
            {
                // If the send fails, the timer stays at or below zero, so the send is retried on
                // the next frame rather than after the retry delay.
                bool sent = m_commsProvider.TrySendJoinMagic(m_serverIP, m_portOffset, m_joinData);
                if (sent)
                {
                    m_timeUntilJoinSec = s_joinRetrySec;
                }

            }
            else
            {
                m_timeUntilJoinSec -= Time.deltaTime;
            }
        }
    }

    void OnCommsActivity(byte[] data, int dataSize, string ipAddress, int portOffset)
    {
        // Packets that arrive when no join is pending are ignored here.
        if (m_tryingToJoin)
        {
            if (ClientUDPCommsProvider.GetMatchesJoinResponse(data, dataSize, m_joinData))
            {
                // Clearing the flag first stops Update from sending more join packets.
                m_tryingToJoin = false;
                OnConnectedToServer();
                m_commsProvider.SetEnableDataReceive(true);
            }
            else if (ClientUDPCommsProvider.GetMatchesJoinRefusal(data, dataSize))
            {
                // After a refusal, receiving stays disabled, and only a new Connect call starts
                // another attempt.
                m_tryingToJoin = false;
                ClientUDPCommsProvider.RefuseReason reason = ClientUDPCommsProvider.GetJoinRefuseReason(data, dataSize);
                onConnectionRefused.Trigger(reason);
            }
            else
            {
            }
        }
    }

    private void OnHeartbeatStopped()
    {
        // Only a pending join is cancelled; an established connection is left alone here and no
        // event is raised.
        if (m_tryingToJoin)
        {
            m_tryingToJoin = false;
            m_commsProvider.SetEnableDataReceive(false);
        }
    }
}
