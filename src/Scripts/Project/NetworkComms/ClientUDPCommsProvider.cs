/*
 * Initialise starts ClientUDPDataComms and a background thread that runs its ThreadFunc in a loop,
 * while Update, called per frame, pumps m_comms and advances any pending close. m_ready records
 * whether a link is open. SetReadyForSockets opens or resets it, holds a close requested mid-send
 * until that send ends or a timer expires, and StartDataSend drops messages while it is closed.
 * TrySendJoinMagic opens the link and sends a five-byte join packet, which the static matchers
 * pair with the console's five-byte reply. Calls that use the comms object do nothing or return
 * false until Initialise has run.
 */
using System;
using System.Threading;

// The client's data comms over UDP: ClientUDPDataComms on a socket thread, plus the join handshake with the console.
public class ClientUDPCommsProvider : IDataCommsProvider
{
	/// <summary>
	/// Why the console refused a join; the value is byte 4 of a refusal packet, cast without any
	/// range check.
	/// </summary>
	public enum RefuseReason
	{
		NoFreeSlots = 0,
		OnlyOneAllowed = 1,
		NotAllowed = 2,
	}

	public event UDPReceive.DataReceiveDelegate OnDataReceiveActivity;
	public event UDPReceive.ReceiveBusyDelegate OnDataReceiveBusy;

	/// <summary>
	/// Join, response and refusal signatures; each join packet is one of these four bytes followed
	/// by a data byte at index 4.
	/// </summary>
	private static readonly byte[] s_joinMagic = new byte[] { 74, 79, 73, 78 };
	private static readonly byte[] s_joinResponse = new byte[] { 74, 82, 83, 80 };
	private static readonly byte[] s_joinRefusal = new byte[] { 74, 82, 69, 70 };

	/// <summary>
	/// The console is the only peer: this offset is used for every send and reset, and as the
	/// sender ID of every received transfer.
	/// </summary>
	private const int SERVER_PORT_OFFSET = 0;

	private ClientUDPDataComms m_comms;
	private WrappedEvent<TransferReceiveActivityEvent> m_onTransferReceiveActivity = new WrappedEvent<TransferReceiveActivityEvent>();
	private Thread m_thread;
	/// <summary>
	/// Volatile because Destroy clears it on the calling thread while ThreadLoop reads it on the
	/// socket thread.
	/// </summary>
	private volatile bool m_threadRunning;
	private bool m_ready;
	/// <summary>
	/// Seconds left before a deferred close is forced; any negative value means no close is
	/// pending.
	/// </summary>
	private float m_closeTimeLeft = -1f;
	private bool m_dataReceiveEnabled = true;
	private bool m_sendActivity;
	private string m_serverIP = string.Empty;
	/// <summary>
	/// Reused for every join packet: four signature bytes, then the join byte.
	/// </summary>
	private byte[] m_joinBuffer = new byte[5];

	public IListenableEvent<TransferReceiveActivityEvent> OnTransferReceiveActivity
	{
		get { return m_onTransferReceiveActivity; }
	}

	public void Initialise()
	{
		// A second call before Destroy does nothing.
		if (m_comms != null) return;

		m_comms = new ClientUDPDataComms();
		// ClientUDPDataComms hands its events to the UDP objects when they are made, so listen before Start
		m_comms.OnDataReceiveActivity += HandleDataReceiveActivity;
		m_comms.OnReceiveBusy += HandleReceiveBusy;
		m_comms.OnSendActivity += HandleSendActivity;
		m_comms.OnDataReceived += HandleDataReceived;
		m_comms.Start();

		m_threadRunning = true;
		m_thread = new Thread(ThreadLoop);
		// As a background thread, it won't keep the process alive if Destroy is never called.
		m_thread.IsBackground = true;
		m_thread.Name = "ClientUDPCommsProvider";
		m_thread.Start();
	}

	private void ThreadLoop()
	{
		while (m_threadRunning)
		{
			try
			{
				m_comms.ThreadFunc();
				// Pauses 2 ms between passes. After an exception it logs, waits 500 ms and carries
				// on, so one failure doesn't end the loop.
				Thread.Sleep(2);
			}
			catch (Exception e)
			{
				ProjectNetworkHelpers.LogError("ClientUDPCommsProvider thread: " + e.Message);
				Thread.Sleep(500);
			}
		}
	}

	public void Update()
	{
		if (m_comms == null) return;
		m_comms.Update();
		// A pending close finishes as soon as the last send is done, and deltaTime comes off the
		// timer only while that send is still going. For example, 0.05 s left and a 0.06 s frame
		// give -0.01, which forces the close.
		if (m_closeTimeLeft >= 0f && (m_comms.GetCanStartSend() || (m_closeTimeLeft -= UnityEngine.Time.deltaTime) < 0f)) SetReadyForSockets(false, -1);
	}

	public bool GetSendCompleted(int zClientID)
	{
		// True while no link is open, since nothing is then in flight; otherwise true once the
		// comms layer can take a new send.
		return m_comms != null && (!m_ready || m_comms.GetCanStartSend());
	}

	public bool GetSendActivityFlag(int zClientID)
	{
		return m_sendActivity;
	}

	public void ResetSendActivityFlag(int zClientID)
	{
		m_sendActivity = false;
	}

	public bool StartDataSend(int zTransferID, int zReceiverID, byte[] zData)
	{
		if (m_comms == null) return false;
		// With no link open a message goes nowhere: it doesn't wait for the next link
		if (!m_ready) return true;
		// False asks the caller to retry: either TrySendJoinMagic has not yet set a server IP, or
		// the previous send is still running.
		if (m_serverIP.Length == 0 || !m_comms.GetCanStartSend()) return false;

		m_comms.StartDataSend(zTransferID, m_serverIP, SERVER_PORT_OFFSET, zData, zData.Length);
		m_sendActivity = true;
		return true;
	}

	public bool TryGetData(int zDataTransferID, int zSenderID, byte[] zBuffer, ref int zDataSize)
	{
		if (m_comms == null) return false;
		if (!m_dataReceiveEnabled)
		{
			// With receiving off, TryGetData is still called into zBuffer with a throwaway size
			// and false is returned, leaving zDataSize as it was.
			int discardedSize = 0;
			m_comms.TryGetData(zDataTransferID, zBuffer, ref discardedSize);
			return false;
		}
		return m_comms.TryGetData(zDataTransferID, zBuffer, ref zDataSize);
	}

	public void ResetConnection(int zReceiverID)
	{
		if (m_comms != null) m_comms.ResetPeer(m_serverIP, SERVER_PORT_OFFSET);
	}

	public void SetReadyForSockets(bool zReady, int zUDPPortOffset)
	{
		// && binds tighter than ||, so this returns when not initialised or when asked to open on
		// the offset already in use. For example, opening on 3 while open on 3 does nothing, but
		// opening on 4 while open on 3 resets the link.
		if (m_comms == null || zReady && m_ready && ProjectNetworkHelpers.GetOwnPortOffset() == zUDPPortOffset) return;
		// Closed while a message goes out (the phone's goodbye): the link stays until the console has it, or its ack is overdue
		if (!zReady && (m_ready || m_closeTimeLeft >= 0f) && !m_comms.GetCanStartSend())
		{
			// The timer is set only on the first deferred close, so repeat calls don't extend it.
			// Clearing m_ready makes StartDataSend drop new messages in the meantime.
			if (m_closeTimeLeft < 0f) m_closeTimeLeft = NetworkConfig.UDPAcknowledgeMax;
			m_ready = false;
			return;
		}

		// A direct open, close or reopen cancels any pending close, resets the socket, records the
		// port offset (-1 when closed) and clears the send flag.
		m_closeTimeLeft = -1f;
		m_comms.ClientReset(zReady, zUDPPortOffset);
		ProjectNetworkHelpers.SetOwnPortOffset(zReady ? zUDPPortOffset : -1);
		m_ready = zReady;
		m_sendActivity = false;
	}

	public bool GetReadyForSockets()
	{
		return m_ready;
	}

	public void Destroy()
	{
		m_threadRunning = false;
		if (m_thread != null)
		{
			// Waits at most a second for the loop to see m_threadRunning, and drops the thread
			// either way.
			m_thread.Join(1000);
			m_thread = null;
		}
		if (m_comms != null)
		{
			m_comms.OnDestroy();
			m_comms = null;
		}
		m_ready = false;
	}

	public void SetEnableHeartbeats(bool zEnable)
	{
		if (m_comms != null) m_comms.SetEnableHeartbeats(zEnable);
	}

	public void SetEnableDataReceive(bool zEnable)
	{
		m_dataReceiveEnabled = zEnable;
	}

	public bool TrySendJoinMagic(string zServerIP, int zPortOffset, byte zJoinData)
	{
		if (m_comms == null || string.IsNullOrEmpty(zServerIP)) return false;

		// The answer comes over the link: a join keeps it open, as a link closed while joining would never hear it
		if (!m_ready) SetReadyForSockets(true, zPortOffset);
		// Stored for later StartDataSend and ResetConnection calls; StartDataSend needs it to be
		// non-empty.
		m_serverIP = zServerIP;
		ProjectNetworkHelpers.SetPeerIP(zServerIP);
		m_comms.ConnectClient(zServerIP, zPortOffset);

		Array.Copy(s_joinMagic, m_joinBuffer, s_joinMagic.Length);
		// The join byte lets GetMatchesJoinResponse tell this attempt's reply from replies to
		// other attempts.
		m_joinBuffer[4] = zJoinData;
		return m_comms.TrySendRawData(zServerIP, zPortOffset, m_joinBuffer, m_joinBuffer.Length);
	}

	public static bool GetMatchesJoinResponse(byte[] zData, int zDataSize, byte zJoinData)
	{
		// Needs exactly five bytes with the join byte echoed, so a reply carrying 7 doesn't match
		// a join sent with 9.
		return zDataSize == 5 && GetStartsWith(zData, s_joinResponse) && zData[4] == zJoinData;
	}

	public static bool GetMatchesJoinRefusal(byte[] zData, int zDataSize)
	{
		return zDataSize == 5 && GetStartsWith(zData, s_joinRefusal);
	}

	public static RefuseReason GetJoinRefuseReason(byte[] zData, int zDataSize)
	{
		// Reads byte 4 without checking the size, so call this only after GetMatchesJoinRefusal
		// has returned true.
		return (RefuseReason)zData[4];
	}

	private static bool GetStartsWith(byte[] zData, byte[] zSignature)
	{
		// Checks zData.Length, not the received size; the matchers above check the received size
		// first.
		if (zData == null || zData.Length < zSignature.Length) return false;
		for (int i = 0; i < zSignature.Length; i++)
		{
			if (zData[i] != zSignature[i]) return false;
		}
		return true;
	}

	private void HandleDataReceiveActivity(byte[] zData, int zDataSize, string zIPAddress, int zPortOffset)
	{
		if (OnDataReceiveActivity != null) OnDataReceiveActivity(zData, zDataSize, zIPAddress, zPortOffset);
	}

	private void HandleReceiveBusy(int zPortOffset)
	{
		if (OnDataReceiveBusy != null) OnDataReceiveBusy(zPortOffset);
	}

	private void HandleSendActivity(string zIPAddress, int zPortOffset)
	{
		// Raises the same flag as StartDataSend whenever m_comms reports a send.
		m_sendActivity = true;
	}

	private void HandleDataReceived(int zTransferID)
	{
		TransferReceiveActivityEvent e = new TransferReceiveActivityEvent();
		e.transferID = zTransferID;
		e.senderID = SERVER_PORT_OFFSET;
		m_onTransferReceiveActivity.Trigger(e);
	}
}
