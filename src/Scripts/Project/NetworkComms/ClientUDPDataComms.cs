/*
 * Builds a client-side UDP data channel for a single peer from a shared UDP sender, a UDP receiver
 * and an acknowledged send, receive and acknowledgement-notifier trio. Each incoming datagram goes
 * to both the acknowledged receiver and the notifier. Completed transfers are unwrapped, split
 * into batch segments where applicable, and copied into pooled ReceivedData buffers. Each stored
 * message is announced by transfer ID and held until TryGetData claims it or it times out. Start
 * must run first because it creates every object; ThreadFunc pumps socket work and Update advances
 * timers. ClientReset sets the active flag that gates acknowledged send and receive work.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Net.Sockets;

public class ClientUDPDataComms
{
	public delegate void OnParamChangeDelegate(string ipAddress,int portOffset,float newParam);
	/// <summary>
	/// Groups the three acknowledged-transfer objects for one peer; only index 0 is ever created or
	/// addressed.
	/// </summary>
	private class PeerComms
	{
		public UDPAcknowledgedReceive udpAcknowledgedReceive=null;
		public UDPAcknowledgedSend udpAcknowledgedSend=null;
		public UDPAcknowledgementNotifier udpAcknowledgementNotifier=null;
	}

	//--------------------------

	public delegate void OnTransferDelegate(int transferID);

	/// <summary>
	/// Raised with a transfer ID once a message or batch segment is stored and can be fetched
	/// through TryGetData.
	/// </summary>
	public event OnTransferDelegate					OnDataReceived=null;
	public event UDPAcknowledgedSend.OnActivityDelegate		OnSendActivity=null;
	public event UDPReceive.DataReceiveDelegate	OnDataReceiveActivity=null;
	public event UDPReceive.ReceiveBusyDelegate	OnReceiveBusy=null;

	//--------------------------

	private const int MAX_RECIEVED_DATA=16;
	/// <summary>
	/// Size in bytes of every ReceivedData buffer and the largest accepted segment; with a pool of
	/// 16 items this preallocates 16 × 131072 = 2,097,152 bytes.
	/// </summary>
	private const int MAX_AUTO_RECIEVE_SIZE_UDP=131072;

	private PeerComms[] m_peerComms=null;
	private UDPSend m_udpSend=null;
	private UDPReceive[] m_udpReceives=null;
	/// <summary>
	/// Set only by ClientReset; while false, acknowledged send and receive are not ticked.
	/// </summary>
	private bool m_isActive;
	/// <summary>
	/// Stored messages awaiting a claim, in arrival order; each entry is owned by the pool and must
	/// be returned to it when removed.
	/// </summary>
	private List<ReceivedData> m_receivedData=new List<ReceivedData>();
	private TypeFactory m_factory=new TypeFactory();

	static void Log(object message)
	{
		if(NetworkConfig.UDPLogging)
		{
			ProjectNetworkHelpers.Log(message);
		}
	}

	/// <summary>
	/// With UDP disabled nothing is built, so methods without their own UDPEnable check depend on
	/// Start having created the objects.
	/// </summary>
	public void Start()
	{
		if(!NetworkConfig.UDPEnable) return;

		// The pool size caps how many unclaimed messages can be held at once.
		m_factory.AddPool<ReceivedData>(MAX_RECIEVED_DATA);

		CreateObjects();
	}

	void CreateObjects()
	{
		m_udpSend=new UDPSend(Log,NetworkConfig.UDPSendNumPartBuffers);
		int num=1;

		m_peerComms=new PeerComms[num];
		for(int i=0;i<num;i++)
		{
			m_peerComms[i]=new PeerComms();
			m_peerComms[i].udpAcknowledgedSend=new UDPAcknowledgedSend(	m_udpSend,
																		MAX_AUTO_RECIEVE_SIZE_UDP,
																		NetworkConfig.UDPDataSizeBytes,
																		NetworkConfig.UDPAcknowledgeInitialTimeoutSec,NetworkConfig.UDPAcknowledgeSuccessAdd,NetworkConfig.UDPAcknowledgeFailureMultiply,
																		NetworkConfig.UDPAcknowledgeMin,NetworkConfig.UDPAcknowledgeMax,
																		NetworkConfig.UDPSendCooldownInitialSec,NetworkConfig.UDPSendCooldownSuccessAdd,NetworkConfig.UDPSendCooldownFailureMultiply,
																		NetworkConfig.UDPSendCooldownMin,NetworkConfig.UDPSendCooldownMax,
																		Log,NetworkConfig.UDPLoggingVerbose);
			// Delegates are immutable, so this adds whatever handlers OnSendActivity holds at this
			// moment; handlers subscribed to this class after Start are not forwarded. The same
			// applies to the forwarded receive events below.
			m_peerComms[i].udpAcknowledgedSend.OnSendActivity+=OnSendActivity;

			m_peerComms[i].udpAcknowledgedReceive=new UDPAcknowledgedReceive(	m_udpSend,
																				NetworkConfig.UDPPartReceiveInitialTimeoutSec,NetworkConfig.UDPPartReceiveSuccessAdd,NetworkConfig.UDPPartReceiveFailureMultiply,
																				NetworkConfig.UDPPartReceiveMin,NetworkConfig.UDPPartReceiveMax,
																				Log,NetworkConfig.UDPLoggingVerbose);
			m_peerComms[i].udpAcknowledgementNotifier=new UDPAcknowledgementNotifier(Log,NetworkConfig.UDPLoggingVerbose);

			m_peerComms[i].udpAcknowledgedReceive.OnTransferReceived+=OnCompleteDataReceived;
			// Send activity is also reported to the receiver, so both directions of one peer stay
			// coordinated.
			m_peerComms[i].udpAcknowledgedSend.OnSendActivity+=m_peerComms[i].udpAcknowledgedReceive.OnSendActivity;
			// Acknowledgements parsed by the notifier drive the sender's timeout and retry
			// handling.
			m_peerComms[i].udpAcknowledgementNotifier.OnAckReceived+=m_peerComms[i].udpAcknowledgedSend.OnAcknowledgement;
		}

		m_udpReceives=new UDPReceive[num];
		for(int i=0;i<num;i++)
		{
			m_udpReceives[i]=new UDPReceive(Log,NetworkConfig.UDPLoggingVerbose,NetworkConfig.UDPReceiveNumPartBuffers
			,ProjectNetworkHelpers.GetOwnIPAddress)
			;
			m_udpReceives[i].OnDataReceived+=OnDataReceiveActivity;
			m_udpReceives[i].OnReceiveBusy+=OnReceiveBusy;
			m_udpReceives[i].OnDataReceived+=UDPReceive_OnDataReceived;
		}
	}

	/// <summary>
	/// The source address and port offset are ignored; every datagram goes to peer 0. Data parts
	/// are handled by the receiver and acknowledgements by the notifier.
	/// </summary>
	void UDPReceive_OnDataReceived(byte[] data,int dataSize,string ipAddress,int portOffset)
	{
		m_peerComms[0].udpAcknowledgedReceive.OnDataReceived(data,dataSize);
		m_peerComms[0].udpAcknowledgementNotifier.ReadAcknowledgement(data,dataSize);
	}

	/// <summary>
	/// For each peer this pumps the shared sender, that peer's receiver and, only when active, the
	/// acknowledged receiver. Socket exceptions propagate as they are; any other exception is
	/// rethrown with the component name, the index, and the original message and stack trace folded
	/// into its text.
	/// </summary>
	public void ThreadFunc()
	{
		for(int i=0;i<m_peerComms.Length;i++)
		{
			try
			{
			// m_udpSend is shared, so it is pumped once per peer iteration; with one peer that is
			// once per call.
			m_udpSend.ThreadFunc();
			}
			catch(SocketException e)
			{
				throw e;
			}
			catch(Exception e)
			{
				throw new Exception("UDPDataComms - UDPSend - "+e.Message+" "+e.StackTrace);
			}

		try
		{
			m_udpReceives[i].ThreadFunc();
		}
		catch(SocketException e)
		{
			throw e;
		}
		catch(Exception e)
		{
			throw new Exception("UDPDataComms - UDPReceive "+i+" - "+e.Message+" "+e.StackTrace);
		}

		try
		{
			if(m_isActive)
			{
				m_peerComms[i].udpAcknowledgedReceive.ThreadFunc();
			}
		}
		catch(SocketException e)
		{
			throw e;
		}
		catch(Exception e)
		{
			throw new Exception("UDPDataComms - UDPAcknowledgedReceive "+i+" - "+e.Message+" "+e.StackTrace);
		}

		}
	}

	/// <summary>
	/// Each frame this refreshes where acknowledgements go, ticks the sender and the per-peer
	/// objects, drops stale data and reapplies the receive port.
	/// </summary>
	public void Update()
	{
		if(!NetworkConfig.UDPEnable) return;

		string ipAddress=string.Empty;
		if(ProjectNetworkHelpers.GetPeerIP(0,ref ipAddress))
		{
			m_peerComms[0].udpAcknowledgedReceive.SetAckIP(ipAddress);
		}

		if(ProjectNetworkHelpers.GetOwnPortOffset()>-1)
		{
			// The acknowledgement port is the send start port plus this client's offset; for
			// example, start 5000 and offset 2 give port 5002.
			m_peerComms[0].udpAcknowledgedReceive.SetAckPort(ProjectNetworkHelpers.GetOwnPortOffset()+ProjectNetworkHelpers.GetUDPSendStartPort(),ProjectNetworkHelpers.GetOwnPortOffset());
		}

		float currentTime=Time.realtimeSinceStartup;
		float deltaTime=Time.deltaTime;

		m_udpSend.Update(deltaTime);

		for(int i=0;i<m_peerComms.Length;i++)
		{
			if(m_isActive && m_peerComms[i].udpAcknowledgedSend!=null)
			{
				m_peerComms[i].udpAcknowledgedSend.Update();
			}

			if(m_udpReceives[i]!=null)
			{
				m_udpReceives[i].Update();
			}

			if(m_isActive && m_peerComms[i].udpAcknowledgedReceive!=null)
			{
				m_peerComms[i].udpAcknowledgedReceive.Update(currentTime,deltaTime);
			}
		}

		Update_AbandonTimedOutReceives(currentTime);

		int ownPortOffset=ProjectNetworkHelpers.GetOwnPortOffset();
		if(ownPortOffset>-1)
		{
			m_udpReceives[0].SetPort(ProjectNetworkHelpers.GetUDPReceiveStartPort()+ownPortOffset,ownPortOffset);
		}
	}

	/// <summary>
	/// Entries completed before now minus the abandon time are returned to the pool. For example,
	/// with a 10 s limit at time 100, anything completed before 90 is dropped. The index advances
	/// only when an entry is kept, because RemoveAt shifts later entries down.
	/// </summary>
	void Update_AbandonTimedOutReceives(float currentTime)
	{
		float abandonTime=currentTime-NetworkConfig.UDPUnclaimedReceiveAbandonTimeSec;

		int i=0;
		while(i<m_receivedData.Count)
		{
			if(m_receivedData[i].CompletedTime<abandonTime)
			{
				Log("***UDPDataComms: ABANDONING received data unclaimed after "+NetworkConfig.UDPUnclaimedReceiveAbandonTimeSec+" sec");
				m_factory.ReturnMember(m_receivedData[i]);
				m_receivedData.RemoveAt(i);
			}
			else
			{
				i++;
			}
		}
	}

	/// <summary>
	/// Callback for UDPBatch.ParseBatch, storing each segment in its own pooled item. Comparing
	/// offset against buffer.Length-len avoids computing offset+len, which could overflow.
	/// </summary>
	void SegmentReceive(byte[] buffer,int len,int offset,int transferID)
	{		
		if(buffer==null || offset<0 || len<0 || offset>buffer.Length-len || len>MAX_AUTO_RECIEVE_SIZE_UDP)
		{
			Log("***UDPDataComms.SegmentReceive - segment size out of range! Discarding it!");
			return;
		}

		ReceivedData data=m_factory.GetMember<ReceivedData>();
		Array.Copy(buffer,offset,data.ReceiveBuffer,0,len);
		data.DataSize=len;
		data.CompletedTime=Time.realtimeSinceStartup;
		data.TransferID=transferID;

		m_receivedData.Add(data);		
		
		if(OnDataReceived!=null)
		{
			OnDataReceived(data.TransferID);
		}
	}

	/// <summary>
	/// Data that fails CheckMessageStart is ignored without logging.
	/// </summary>
	void OnCompleteDataReceived(string ipAddress,int portOffset,byte[] data,int dataSize)
	{
		if(NetworkConfig.UDPLoggingVerbose)
		{
			Log("UDPDataComms.OnCompleteDataReceived");
		}

		if(DataComms.CheckMessageStart(data))
		{
			// When the pool is exhausted, the message is logged and dropped.
			if(m_factory.GetMemberAvailable(typeof(ReceivedData)))
			{
				ReceivedData receivedData=m_factory.GetMember<ReceivedData>();

				int messageSize=-1;
				int headerSize=-1;

				// ProcessMessage writes the transfer ID straight into the pooled item. The checks
				// then ensure the header and body lie inside the valid data and that the body fits
				// the receive buffer before anything is copied.
				if(DataComms.ProcessMessage(data, dataSize, ref receivedData.TransferID, ref headerSize, ref messageSize)
					&& dataSize>=0 && dataSize<=data.Length
					&& headerSize>=0 && messageSize>=0
					&& headerSize<=dataSize && messageSize<=dataSize-headerSize
					&& messageSize<=receivedData.ReceiveBuffer.Length)
				{
					if(NetworkConfig.UDPLoggingVerbose)
					{
						Log("UDPDataComms.OnCompleteDataReceived - processed message with transfer ID "+receivedData.TransferID);
					}

					// A batch is stored segment by segment through SegmentReceive, so its wrapper
					// item goes back to the pool. Otherwise the body after the header is stored
					// under the message's transfer ID.
					if(UDPBatch.ParseBatch(data,headerSize,messageSize,SegmentReceive))
					{
						m_factory.ReturnMember(receivedData);
					}
					else
					{
						Array.Copy(data,headerSize,receivedData.ReceiveBuffer,0,messageSize);
						receivedData.DataSize=messageSize;
						receivedData.CompletedTime=Time.realtimeSinceStartup;

						m_receivedData.Add(receivedData);	

						if(OnDataReceived!=null)
						{
							OnDataReceived(receivedData.TransferID);
						}
					}
				}
				else
				{
					Log("***UDPDataComms.OnCompleteDataReceived - failed to process message!");
					m_factory.ReturnMember(receivedData);
				}
			}
			else
			{
				Log("***UDPDataComms: received a network message, but no buffer is available! Discarding it!");
			}
		}
	}

	public void OnDestroy()
	{
		if(!NetworkConfig.UDPEnable) return;

		m_udpSend.Destroy();

		for(int i=0;i<m_peerComms.Length;i++)
		{
			m_peerComms[i].udpAcknowledgedReceive.Destroy();
			m_peerComms[i].udpAcknowledgedSend.Destroy();
		}
	}

	/// <summary>
	/// Claims the earliest stored entry with the matching ID, copies it out and returns it to the
	/// pool, so each stored message can be claimed only once. The caller's buffer must hold
	/// DataSize bytes, which is asserted. Returns false when UDP is disabled or no entry matches.
	/// </summary>
	public bool TryGetData(int dataTransferID,byte[] buffer,ref int dataSize)
	{
		if(!NetworkConfig.UDPEnable) return false;

		for(int i=0;i<m_receivedData.Count;i++)
		{
			ReceivedData data=m_receivedData[i];

			if(data.TransferID==dataTransferID)
			{
				Dbg.AssertMessage(buffer.Length>=data.DataSize,"Buffer isn't big enough for received data!");

				Array.Copy(data.ReceiveBuffer,buffer,data.DataSize);
				dataSize=data.DataSize;

				m_factory.ReturnMember(data);
				m_receivedData.RemoveAt(i);

				return true;
			}
		}

		return false;
	}	

	/// <summary>
	/// Sending can start only once this client's port offset is known.
	/// </summary>
	public bool GetCanStartSend()
	{
		if(!NetworkConfig.UDPEnable) return false;

		int ownPortOffset=ProjectNetworkHelpers.GetOwnPortOffset();
		if(ownPortOffset>-1)
		{
			return m_peerComms[0].udpAcknowledgedSend.GetCanStartSend();
		}

		return false;
	}
	
	/// <summary>
	/// Wraps the payload in a network message written directly into the sender's SendBuffer,
	/// targeted at the send start port plus the peer's offset.
	/// </summary>
	public void StartDataSend(int transferID,string ipAddress,int portOffset,byte[] data,int dataSize)
	{
		UDPAcknowledgedSend send=m_peerComms[0].udpAcknowledgedSend;

		int messageSize=DataComms.CreateNetworkMessage(data,dataSize,transferID,send.SendBuffer);
		send.StartDataSend(messageSize,ipAddress,portOffset,ProjectNetworkHelpers.GetUDPSendStartPort()+portOffset);
	}

	/// <summary>
	/// Sends through the shared sender without any acknowledgement tracking.
	/// </summary>
	public bool TrySendRawData(string ipAddress,int portOffset,byte[] data,int dataSize)
	{
		return m_udpSend.TryStartDataSend(data,0,dataSize,ipAddress,ProjectNetworkHelpers.GetUDPSendStartPort()+portOffset,false);
	}

	/// <summary>
	/// Either way, the acknowledged receiver, UDP receiver and UDP sender are reset. When ready,
	/// the sender is retargeted and pending data is kept. When not ready, the sender is reset, the
	/// receive port is released, and all held data goes back to the pool. m_isActive is set last.
	/// </summary>
	public void ClientReset(bool zReady,int udpPortOffset)
	{
		m_peerComms[0].udpAcknowledgedReceive.Reset();

		if(zReady)
		{
			Dbg.AssertMessage(udpPortOffset>-1,"Bad port offset!");
			m_peerComms[0].udpAcknowledgedSend.SetPort(ProjectNetworkHelpers.GetUDPSendStartPort()+udpPortOffset);
		}
		else
		{
			m_peerComms[0].udpAcknowledgedSend.Reset();
		}

		m_udpReceives[0].Reset();

		m_udpSend.Reset();

		if(!zReady)
		{
			m_udpReceives[0].SetDoNotHavePort();
			
			for(int i=0;i<m_receivedData.Count;i++)
			{
				m_factory.ReturnMember(m_receivedData[i]);
			}
			m_receivedData.Clear();
		}

		m_isActive=zReady;
	}

	/// <summary>
	/// Reports true while any data is unclaimed or any peer's send or receive reports activity.
	/// </summary>
	public bool GetIsAnyActivity()
	{
		if(m_receivedData.Count>0) return true;

		for(int i=0;i<m_peerComms.Length;i++)
		{
			if(m_peerComms[i].udpAcknowledgedSend.GetIsAnyActivity())
			{
				return true;
			}

			if(m_peerComms[i].udpAcknowledgedReceive.GetIsAnyActivity())
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Resets peer 0 whatever address is passed, then deletes data buffered from that address in
	/// the UDP receiver.
	/// </summary>
	public void ResetPeer(string ipAddress,int portOffset)
	{
		ProjectNetworkHelpers.LogError("UDPDataComms.ResetPeer "+ipAddress+" "+portOffset);
		
		m_peerComms[0].udpAcknowledgedReceive.Reset();
		m_peerComms[0].udpAcknowledgedSend.Reset();
		m_udpReceives[0].DeleteDataFromAddress(ipAddress);
	}

	public void SetEnableHeartbeats(bool enable)
	{
		for(int i=0;i<m_peerComms.Length;i++)
		{
			UDPAcknowledgedReceive receiver=m_peerComms[i].udpAcknowledgedReceive;
			receiver.SetEnableHeartbeat(enable);
		}
	}

	/// <summary>
	/// Update may overwrite this target each frame when GetPeerIP succeeds or an own port offset is
	/// known.
	/// </summary>
	public void ConnectClient(string ipAddress,int portOffset)
	{
		UDPAcknowledgedReceive receiver=m_peerComms[0].udpAcknowledgedReceive;
		receiver.SetAckIP(ipAddress);
		receiver.SetAckPort(ProjectNetworkHelpers.GetUDPSendStartPort()+portOffset,portOffset);
	}

	/// <summary>
	/// Pooled storage for one stored message. The buffer is allocated once and kept across Reset,
	/// which clears only the metadata.
	/// </summary>
	private class ReceivedData:IPoolItem
	{
		public byte[] ReceiveBuffer=new byte[MAX_AUTO_RECIEVE_SIZE_UDP];
		public int DataSize=-1;
		public int TransferID=-1;
		public float CompletedTime=-1.0f;

		public void Reset()
		{
			DataSize=-1;
			TransferID=-1;
			CompletedTime=-1.0f;
		}
	}

	/// <summary>
	/// Reports only whether receiver 0 currently has a port.
	/// </summary>
	public bool ThreadsRunning
	{
		get
		{
			bool receiveRunning=m_udpReceives[0].HavePort;

			return receiveRunning;
		}
	}
}
