/*
 * Client-side queue of outgoing data transfers sent through a UDP comms provider. InitiateTransfer
 * adds a transfer, merges small compatible transfers into one payload of up to 1410 bytes, and
 * keeps the list ordered by priority. Each Update starts transfers that have not begun and polls
 * running ones for completion and activity. A transfer that has gone quiet for 30 seconds has its
 * connection reset and is restarted. Finished transfers that are not tracked are removed
 * automatically. Listeners get events when a transfer starts, shows activity, or is cancelled
 * before starting.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;

public class SocketDataSendQueue : DataSendQueue
{
	private IDataCommsProvider socketDataComms;
	
	private int serverId; // client only needs serverID
	
	protected WrappedEvent<TransferReceiveActivityEvent> onTransferActivity = new WrappedEvent<TransferReceiveActivityEvent>();
	protected WrappedEvent<TransferReceiveActivityEvent> onTransferStarted = new WrappedEvent<TransferReceiveActivityEvent>();
	protected WrappedEvent<int> onSendCancelMessage = new WrappedEvent<int>();
	
	/// <summary>
	/// Throws unless NetworkConfig.UDPEnable is set, so constructing this queue requires UDP.
	/// </summary>
	public SocketDataSendQueue()
	{
		if (NetworkConfig.UDPEnable)
			socketDataComms = new ClientUDPCommsProvider();
		else
			throw new NotImplementedException("Only UDP is supported now");
	}

	public IDataCommsProvider SocketDataComms
	{
		get
		{
			return socketDataComms;
		}
	}
	
	public IListenableEvent<TransferReceiveActivityEvent> OnTransferActivity
	{
		get
		{
			return onTransferActivity;
		}
	}
	
	public IListenableEvent<TransferReceiveActivityEvent> OnTransferStarted
	{
		get
		{
			return onTransferStarted;
		}
	}
	
	public IListenableEvent<int> OnSendCancelMessage
	{
		get
		{
			return onSendCancelMessage;
		}
	}
	
	public override void Initialise()
	{
		socketDataComms.Initialise();
	}
	
	/// <summary>
	/// Example: at time 100 the cutoff is 70, so a running transfer last active at 69 is reset and
	/// marked unstarted. On a later pass it is handed to StartDataSend again from the beginning.
	/// </summary>
	public override void Update()
	{
		socketDataComms.Update();
		
		float curTime = Time.realtimeSinceStartup;

		float dataSendActivityTimeOut = 30; // 30 seconds of server send activity timeout
		
		// Monitor transfer state
		float timeActive = curTime - dataSendActivityTimeOut;
		for (int i = 0; i < m_clientTransfers.Count; ++i)
		{
			DataTransfer t = m_clientTransfers[i];
			if (t.m_started && !t.m_complete)
			{
				// Poll comms for completion
				bool completed = socketDataComms.GetSendCompleted(t.m_playerIDOneBased);
				
				t.m_complete = completed;
				
				// If still in progress then monitor the activity - if the last activity was too long ago, terminate and try again
				if ( !t.m_complete )
				{
					if (socketDataComms.GetSendActivityFlag(t.m_playerIDOneBased) )
					{
						t.m_lastActivityTime = curTime;
						socketDataComms.ResetSendActivityFlag(t.m_playerIDOneBased);
						
						TransferReceiveActivityEvent e = new TransferReceiveActivityEvent();
						e.transferID = t.m_transferID;
						e.senderID = t.m_playerIDOneBased;
						onTransferActivity.Trigger(e);
					}

					if (t.m_lastActivityTime < timeActive )
					{
						ResetConnection(t.m_playerIDOneBased);
						t.m_started = false;
					}
				}
			}
			else if (!t.m_started)
			{
				// Every unstarted transfer is offered to the provider on each pass. Whether
				// several can run at once is up to StartDataSend.
				if (socketDataComms.StartDataSend(t.m_transferID, t.m_playerIDOneBased, t.m_data))
				{
					t.m_started = true;
					t.m_lastActivityTime = Time.realtimeSinceStartup;
					t.m_startTime = Time.realtimeSinceStartup;
					
					TransferReceiveActivityEvent e = new TransferReceiveActivityEvent();
					e.transferID = t.m_transferID;
					e.senderID = t.m_playerIDOneBased;
					onTransferStarted.Trigger(e);
				}
			}
		}
		
		// Manual index loop, so removing an item does not skip the one after it. Transfers created
		// with trackCompletion stay until DeleteTransfer is called.
		for (int i = 0; i < m_clientTransfers.Count; )
		{
			DataTransfer t = m_clientTransfers[i];

			if ( t.m_started && t.m_complete && t.m_deleteOnCompletion )
				m_clientTransfers.RemoveAt(i);
			else
				i++;
		}
	}

	private int GetDataTransferPriority(DataTransfer transfer)
	{
		return transfer.m_priority;
	}
	
	private bool GetClientTransferExists(int transferID)
	{
		bool exists = false;
		
		for (int i = 0; i < m_clientTransfers.Count; i++)
		{
			if (m_clientTransfers[i].m_transferID == transferID)
			{
				exists = true;
					break;
			}
		}
		
		return exists;
	}
	
	/// <summary>
	/// Any ID other than -7503 is checked against queued transfers and replaced by GetTransferID if
	/// taken; -7503 is used as given. After the add, the new transfer is repeatedly merged into a
	/// batchable neighbour, which then gets a fresh ID, until no more merges fit.
	/// </summary>
	public override int InitiateTransfer(byte[] data, int transferID, bool trackCompletion, Priority priority, eContentImageType zContentImageType)
	{
		int newTransferID = transferID;

		if ( transferID != -7503)
		{	
			bool transferExists = GetClientTransferExists(transferID);
			newTransferID = transferExists ? GetTransferID() : transferID; 
			Dbg.LogErrorIf(transferExists, "SocketDataSendQueue.InitiateTransfer - ID " + transferID + "already in use - using " + newTransferID + " instead");
		}
		
		DataTransfer dt = new DataTransfer();
		dt.m_data = data;
		dt.m_playerIDOneBased = serverId;
		dt.m_transferID = newTransferID;
		dt.m_deleteOnCompletion = !trackCompletion;
		dt.m_priority = (int) priority;
		dt.contentImageType = zContentImageType;
		
		m_clientTransfers.Add(dt);
				
		int itemIndex = m_clientTransfers.Count - 1;
		bool batchedItem = false;
		do
		{
			batchedItem = false;
			for (int i = m_clientTransfers.Count - 1; i >= 0; --i)
			{
				if (i != itemIndex)
				{
					if (GetTransferPropertiesBatchable(m_clientTransfers[i], m_clientTransfers[itemIndex]))
					{
						bool batchable = TryBatchingTransfers(m_clientTransfers[i], m_clientTransfers[itemIndex]);
						if (batchable)
						{
							m_clientTransfers[i].m_transferID = GetTransferID();
							m_clientTransfers.RemoveAt(itemIndex);
							batchedItem = true;
							itemIndex = i;
							break;
						}
					}
				}
			}
		} while (batchedItem);
			
		// OrderBy is a stable sort, so transfers with equal priority keep their queue order, and
		// lower numeric priorities come first.
		m_clientTransfers = new List<DataTransfer>(m_clientTransfers.OrderBy(GetDataTransferPriority));
		
		return newTransferID;
	}
	
	private DataTransfer FindDataTransfer(int transferID)
	{
		for (int i = 0; i < m_clientTransfers.Count; i++)
		{
			if (m_clientTransfers[i].m_transferID == transferID)
				return m_clientTransfers[i];
		}
		return null;
	}
	
	public override bool GetTransferCompleted(int transferID)
	{
		bool exists = GetClientTransferExists(transferID);

		Dbg.LogErrorIf(!exists, "SocketDataSendQueue: Don't have a transfer with ID "+transferID);
		if (exists)
			return FindDataTransfer(transferID).m_complete;
		
		return false;
	}
	
	public override bool GetTransferSuccessful(int transferID)
	{
		bool exists = GetClientTransferExists(transferID);

		Dbg.LogErrorIf(!exists, "SocketDataSendQueue: Don't have a transfer with ID "+transferID);
		// Returns true for any known transfer, whatever its completion state.
		if (exists)
			return true;
		
		return false;
	}
	
	public int GetTransferSize(int transferID)
	{
		bool exists = GetClientTransferExists(transferID);

		Dbg.LogErrorIf(!exists, "SocketDataSendQueue: Don't have a transfer with ID "+transferID);
		if (exists)
		{
			DataTransfer dt = FindDataTransfer(transferID);
			if (dt != null) return dt.m_data.Length;
		}
		
		return 0;
	}
	
	public override void DeleteTransfer(int transferID)
	{
		bool exists = GetClientTransferExists(transferID);
		
		Dbg.LogErrorIf(!exists, "SocketDataSendQueue: Don't have a transfer with ID "+transferID);
		if (exists)
		{
			DataTransfer dt = FindDataTransfer(transferID);

			Dbg.LogErrorIf(!dt.m_complete, "SocketDataSendQueue: Deleting transfer "+transferID+" which hasn't completed!");
			for (int i = 0; i < m_clientTransfers.Count; )
			{
				if (m_clientTransfers[i].m_transferID == transferID)
					m_clientTransfers.RemoveAt(i);
				else
					i++;
			}
		}
	}
	
	public void ResetConnection(int playerIDOneBased)
	{
		socketDataComms.ResetConnection(playerIDOneBased);
	}
	
	/// <summary>
	/// Lists player IDs of running, incomplete transfers that started more than timeSec ago. For
	/// example, at time 50 with timeSec 10, a transfer started at 39 qualifies. A player appears
	/// once per qualifying transfer, so the list can contain duplicates.
	/// </summary>
	public List<int> GetActiveSendExceedTimePlayerIDs(float timeSec)
	{
		float timeActive = Time.realtimeSinceStartup - timeSec;
		List<int> data = new List<int>();
		for (int i = 0; i < m_clientTransfers.Count; ++i)
		{
			DataTransfer t = m_clientTransfers[i];
			if (t.m_started && !t.m_complete && t.m_startTime < timeActive)
			{
				data.Add(t.m_playerIDOneBased);
			}
		}
		return data;
	}
	
	public override void CancelExistingTransferIfNotStarted(eContentImageType zContentImageType)
	{
		// Matches are collected first and removed afterwards, so the list is not changed during
		// the scan. A cancel event fires with each removed transfer's ID.
		List<DataTransfer> itemsToCancel = new List<DataTransfer>();

		for (int i = 0; i < m_clientTransfers.Count; ++i)
		{
			DataTransfer t = m_clientTransfers[i];

			if (t.m_started == false)
			{
				if (t.contentImageType == zContentImageType)
				{
					itemsToCancel.Add(t);
				}
			}
		}
		foreach (DataTransfer item in itemsToCancel)
		{
			m_clientTransfers.Remove(item);
			onSendCancelMessage.Trigger(item.m_transferID);
		}
	}
	
	public void ClearTransfers()
	{
		m_clientTransfers.Clear();
	}
	
	/// <summary>
	/// If the combined size exceeds 1410 bytes, it returns false and leaves both transfers
	/// untouched. Otherwise it grows newBatch's array to the combined size, keeps its existing
	/// bytes, and appends the other transfer's data and ID through UDPBatch.
	/// </summary>
	private bool TryBatchingTransfers(DataTransfer newBatch, DataTransfer otherTransfer)
	{
		int requiredSize = UDPBatch.GetTotalBatchedSize(newBatch.m_data, newBatch.m_data.Length, otherTransfer.m_data, otherTransfer.m_data.Length); 
		if (requiredSize <= GetMaxBatchSize())
		{
			// Make bigger array
			int len = newBatch.m_data.Length;
			byte[] newData = new byte[requiredSize];
			Array.Copy(newBatch.m_data, newData, len);
			newBatch.m_data = newData;
			
			UDPBatch.AppendData(newBatch.m_data, len, newBatch.m_transferID, otherTransfer.m_data, otherTransfer.m_data.Length, otherTransfer.m_transferID);
			
			return true;
		}
		return false;
	}
	
	private int GetMaxBatchSize()
	{
		return 1410;
	}
	
	/// <summary>
	/// Only transfers that are untracked, not yet started, and share the same player, priority and
	/// content type may be merged.
	/// </summary>
	private static bool GetTransferPropertiesBatchable(DataTransfer a, DataTransfer b)
	{
		if (a.m_playerIDOneBased != b.m_playerIDOneBased) return false;
		if (!a.m_deleteOnCompletion || !b.m_deleteOnCompletion) return false;
		if (a.m_priority != b.m_priority) return false;
		if (a.m_started || b.m_started) return false;
		if (a.contentImageType != b.contentImageType) return false;
		return true;
	}
}
