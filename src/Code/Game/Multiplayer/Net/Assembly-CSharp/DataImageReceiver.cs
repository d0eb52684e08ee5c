/*
 * Reassembles byte arrays that arrive in numbered parts and holds each finished array until it is
 * collected. Initialise subscribes to the receiver's part event. Each incoming part is copied into
 * a buffer keyed by transfer ID, and success or failure is reported back through DataReceiver.
 * When the part whose index is partCount-1 arrives, that buffer moves to the completed list, and
 * GetData hands it out once. Initialise must run after DataReceiver is assigned.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class DataImageReceiver
{
	/// <summary>
	/// Finished arrays waiting for GetData; an entry is removed as soon as it is returned.
	/// </summary>
	private List<DataItem> m_completedItems = new List<DataItem>();
	/// <summary>
	/// Buffers still being filled, one per transfer ID, each sized to the total byte count given
	/// with that transfer's parts.
	/// </summary>
	private List<DataItem> m_incomingItems = new List<DataItem>();
	
	public NetworkView NetworkView { get; set; }
	
	public RPCDataReceiver DataReceiver { get; set; }
	
	public void Initialise()
	{
		this.DataReceiver.SendPartDataEvent.RegisterListener(this.RPCDataSendPartDataReceived);
	}
	
	/// <summary>
	/// Returns null if no finished array has this transfer ID. On a hit, the first match is
	/// returned and every entry with that ID is dropped, so a second call for the same ID returns
	/// null.
	/// </summary>
	public byte[] GetData(int senderID, int transferID)
	{
		if (m_completedItems.Exists(di => di.TransferID == transferID))
		{
			byte[] data = m_completedItems.Find(di => di.TransferID == transferID).Data;
			m_completedItems.RemoveAll(di => di.TransferID == transferID);
			return data;
		}
		return null;
	}

	public void RPCDataSendPartDataReceived(DataReceiver.SendPartData zData)
	{
		SendPartDataReceived(zData.transferIdx, zData.totalPictureBytes, zData.pictureByteOffset, zData.partIndex, zData.partCount, zData.partImageData, zData.networkMessageInfo);
	}
	
	private void SendPartDataReceived(int transferIdx, int totalPictureBytes, int pictureByteOffset, int partIndex, int partCount, byte[] partImageData, NetworkMessageInfo networkMessageInfo)
	{
		// The sender's GUID is taken from the network message info and passed on.
		bool success = ReceivePartImageData(transferIdx, totalPictureBytes, pictureByteOffset, partIndex, partCount, partImageData, networkMessageInfo.sender.guid);
		
		if (success)
		{
			DataReceiver.SendPartReceiveSuccess(transferIdx, totalPictureBytes, partIndex, partCount);
		}
		else
		{
			DataReceiver.SendPartReceiveFail(transferIdx, totalPictureBytes, partIndex, partCount);
		}
	}
	
	/// <summary>
	/// The first part seen for a transfer ID creates its buffer. Later parts reuse that buffer, so
	/// parts may arrive in any order as long as each carries its own byte offset.
	/// </summary>
	private bool ReceivePartImageData(int transferIdx, int totalPictureBytes, int byteOffset, int partIndex, int partCount, byte[] partImageData, string sendingNetworkGUID)
	{
		DataItem item;
		if (!m_incomingItems.Exists(i => i.TransferID == transferIdx))
		{
			item = new DataItem() { TransferID = transferIdx, Data = new byte[totalPictureBytes] };
			m_incomingItems.Add(item);
		}
		else
		{
			item = m_incomingItems.Find(i => i.TransferID == transferIdx);
		}
		
		// A different total size for a known transfer ID replaces the buffer and drops anything
		// copied so far; the assert expects this only when part 0 starts a new transfer.
		if (item.Data.Length != totalPictureBytes)
		{
			Dbg.Assert(partIndex == 0);
			item.Data = new byte[totalPictureBytes];
		}
		
		// Array.Copy throws if byteOffset plus the part length runs past the buffer.
		Array.Copy(partImageData, 0, item.Data, byteOffset, partImageData.Length);
		
		// Completion depends only on the last-indexed part arriving, not on a count of parts
		// received. For example, with partCount 3, receiving part 2 finishes the transfer.
		if (partIndex == partCount-1)
		{
			ReceivedEntirePictureData(transferIdx, item.Data);
			m_incomingItems.RemoveAll(i => i.TransferID == transferIdx);
		}
		
		return true;
	}
	
	private void ReceivedEntirePictureData(int transferIdx, byte[] imageData)
	{
		DataItem item = new DataItem();
		item.TransferID = transferIdx;
		item.Data = imageData;
		
		m_completedItems.Add(item);
	}
	
	public class DataItem
	{
		public int TransferID = -1;
		public byte[] Data;
	}
}
