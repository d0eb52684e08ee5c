/*
 * Sends one byte array as a series of parts of at most 50000 bytes, driven by repeated calls to
 * Update. Update runs a state machine that moves from starting, through sending parts, to waiting
 * for the receipt of the last part. No more than two parts may be unacknowledged at once, and
 * ClientToServer_AcknowledgeClientReceiptOfPart frees a slot and records the receipt. Subclasses
 * supply the transport through SendPartData. Callers poll GetIsComplete and GetIsSuccessful, and
 * Reset returns the object to its starting state for reuse.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public abstract class DataSend
{
	
	#region Fields
	
	private int m_transferID = -1;
	
	protected NetworkPlayer m_networkPlayer;
	
	private byte[] m_data; 
	private bool m_complete = false;
	private bool m_successful;
	
	/// <summary>
	/// Flow-control window: SendPart is not called again while this many parts are unacknowledged.
	/// </summary>
	private const int m_MaxPartsInTransit = 2;
	
	private int m_NumPartsInTransit = 0;
	
	/// <summary>
	/// Part size in bytes. Full-size parts are copied into the shared s_partByteBuffer instead of a
	/// new array.
	/// </summary>
	private const int m_PartByteBufferSize = 50000;
	
	/// <summary>
	/// Index of the last part sent. It starts at -1 and is incremented before use, so the first
	/// part is 0.
	/// </summary>
	private int m_PartIndex = -1;
	private byte[] s_partByteBuffer = new byte[m_PartByteBufferSize];
	private SendState m_SendState;
	
	#endregion // Fields

	#region Properties
	
	protected NetworkView NetworkView { get; set; }
	
	public int TransferID { get { return m_transferID; } }
	
	#endregion // Properties
	
	#region Public methods
	
	public bool GetIsComplete()
	{
		return m_complete;
	}
	
	public bool GetIsSuccessful()
	{
		return m_successful;
	}
	
	public void Setup(byte[] data, int playerID, int transferID, NetworkView networkView, eContentImageType zContentImageType)
	{
		m_data = data;
		m_transferID = transferID;
		NetworkView = networkView;
	}
	
	public void Reset()
	{
		m_data = null;
		m_transferID = -1;
		m_networkPlayer = new NetworkPlayer();
		m_complete = false;
		m_successful = false;
		m_PartIndex = -1;
		m_NumPartsInTransit = 0;
		m_SendState = SendState.ReadyToStart;
	}
	
	private enum SendState
	{
		ReadyToStart,
		NegotiatingSending,
		SendingParts,
		SentLastPartAwaitingReceipt,
		FinishedSending
	}
	
	/// <summary>
	/// Since NegotiateSendDataToClient returns true, the first Update moves from ReadyToStart
	/// straight into SendingParts and sends within the same call. An exception while sending marks
	/// the transfer complete and unsuccessful.
	/// </summary>
	public void Update()
	{
		if (m_SendState == SendState.ReadyToStart)
		{
			m_SendState = SendState.NegotiatingSending;
		}
		
		if (m_SendState == SendState.NegotiatingSending)
		{
			if (NegotiateSendDataToClient())
				m_SendState = SendState.SendingParts;
		}
		
		if (m_SendState == SendState.SendingParts || m_SendState == SendState.SentLastPartAwaitingReceipt)
		{
			bool okSoFar = true;
			if (m_SendState == SendState.SendingParts)
			{
				try
				{
					bool lastPartSent = false;
					// If m_data is null, nothing is sent and lastPartSent stays false, so the
					// state remains SendingParts.
					ServerToClient_SendNextPartsToPlayer(m_data, ref m_PartIndex, out lastPartSent);
					if (lastPartSent)
						m_SendState = SendState.SentLastPartAwaitingReceipt;
				}
				catch (Exception)
				{
					okSoFar = false;
				}
			}
			else
			{
				Dbg.Assert(m_SendState == SendState.SentLastPartAwaitingReceipt);
				
				bool complete;
				// Only the last part's acknowledgement ends the transfer. Acknowledgements of
				// earlier parts sit in s_ReceivedParts and are not consumed here.
				if (Server_HaveAcknowledgedClientReceiptOfPart(m_networkPlayer, m_data, m_PartIndex, out complete))
				{
					if (complete)
					{
						m_SendState = SendState.FinishedSending;
					}
					else
					{
						Dbg.Assert(false);
						m_SendState = SendState.FinishedSending;
					}
				}
			}

			if (!okSoFar)
			{
				m_complete = true;
				m_successful = false;
			}
			else if (m_SendState == SendState.FinishedSending)
			{
				m_complete = true;
				m_successful = true;
			}
		}
	}
	
	#endregion // Public methods

	#region Protected methods
	
	protected abstract void SendPartData(int transferIdx, int totalPictureBytes, int pictureByteOffset, int partIndex, int partCount, byte[] partImageData);

	#endregion // Protected methods
	
	
	private class ReceivedPart
	{
		public string m_NetworkPlayerGUID;
		public int m_TotalSizeBytes;
		public int m_PartIndex;
		public int m_PartCount;
	}
	
	/// <summary>
	/// Acknowledgements recorded by ClientToServer_AcknowledgeClientReceiptOfPart and waiting to be
	/// matched and removed by Server_HaveAcknowledgedClientReceiptOfPart.
	/// </summary>
	private List<ReceivedPart> s_ReceivedParts = new List<ReceivedPart>();
	
	/// <summary>
	/// Looks for a record whose GUID, total size, part index and part count all match. It removes
	/// the first match and returns true. completeOut is set only if that part is the final one.
	/// </summary>
	public bool Server_HaveAcknowledgedClientReceiptOfPart(NetworkPlayer networkPlayer, byte[] dataToSend, int partIndex, out bool completeOut)
	{
		completeOut = false;
		
		int partCount = GetDataPartCount(dataToSend);
		
		for (int i = 0; i < s_ReceivedParts.Count; ++i)
		{
			ReceivedPart rp = s_ReceivedParts[i];
			if (rp.m_NetworkPlayerGUID == networkPlayer.guid && rp.m_TotalSizeBytes == dataToSend.Length && rp.m_PartIndex == partIndex && rp.m_PartCount == partCount)
			{
				if (rp.m_PartIndex == rp.m_PartCount - 1)
				{
					completeOut = true;
				}
				s_ReceivedParts.RemoveAt(i);
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Each call frees one in-transit slot, whether or not that part was ever sent.
	/// </summary>
	public bool ClientToServer_AcknowledgeClientReceiptOfPart(int totalBytes, int partIndex, int partCount, string sendingNetworkGUID)
	{
		ReceivedPart rp = new ReceivedPart();
		
		rp.m_NetworkPlayerGUID = sendingNetworkGUID;
		rp.m_TotalSizeBytes = totalBytes;
		rp.m_PartIndex = partIndex;
		rp.m_PartCount = partCount;
		
		s_ReceivedParts.Add(rp);
		
		m_NumPartsInTransit--;
		
		return true;
	}
	
	private bool NegotiateSendDataToClient()
	{
		return true;
	}
	
	/// <summary>
	/// Keeps sending parts until two are in transit or the last part has gone out. For example,
	/// with three parts, the first call sends parts 0 and 1. Part 2 goes out on a later Update,
	/// after an acknowledgement lowers the in-transit count.
	/// </summary>
	private bool ServerToClient_SendNextPartsToPlayer(byte[] dataToSend, ref int partIndexRef, out bool lastPartSentOut)
	{
		lastPartSentOut = false;
		
		if (dataToSend != null)
		{
			while (m_NumPartsInTransit < m_MaxPartsInTransit && !lastPartSentOut)
			{
				SendPart(dataToSend, ref partIndexRef, out lastPartSentOut);
			}
			return true;
		}
		return false;
	}
	
	private void SendPart(byte[] dataToSend, ref int partIndexRef, out bool lastPartSentOut)
	{
		lastPartSentOut = false;
		
		partIndexRef++;
		
		int partCount = GetDataPartCount(dataToSend);
				
		Dbg.Assert(partIndexRef < partCount);
		
		int startIndex = partIndexRef * m_PartByteBufferSize;
		// Example: with 120000 bytes, parts start at 0, 50000 and 100000. The last part is 20000
		// bytes, so it gets its own array instead of the shared buffer.
		int numBytesForPart = Mathf.Min(m_PartByteBufferSize, dataToSend.Length - startIndex);
		byte[] imageBytesForThisPart;
		if (numBytesForPart == m_PartByteBufferSize)
			imageBytesForThisPart = s_partByteBuffer;
		else
			imageBytesForThisPart = new byte[numBytesForPart];
		
		Array.Copy(dataToSend, startIndex, imageBytesForThisPart, 0, numBytesForPart);

		SendPartData(m_transferID, dataToSend.Length, startIndex, partIndexRef, partCount, imageBytesForThisPart);
		
		m_NumPartsInTransit++;
		Dbg.Assert(partIndexRef < partCount);
		Dbg.Assert (m_NumPartsInTransit <= m_MaxPartsInTransit);

		if (partIndexRef >= partCount - 1)
			lastPartSentOut = true;
	}
	
	private int GetDataPartCount(byte[] dataToSend)
	{
		// Ceiling division: 120000 bytes gives (120000 + 49999) / 50000 = 3 parts. An empty array
		// gives 0 parts.
		int partCount = (dataToSend.Length + m_PartByteBufferSize - 1) / m_PartByteBufferSize;
		
		return partCount;
	}
}
