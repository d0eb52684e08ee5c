/*
 * Queue of RPC-based senders. Update advances every active transfer each frame. Acknowledgements
 * from RPCDataReceiver are routed by transfer ID to the matching sender. Callers start a transfer
 * with InitiateTransfer, poll GetTransferCompleted and GetTransferSuccessful, and then remove it
 * with DeleteTransfer.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class RPCDataSendQueue : DataSendQueue
{
	private List<RPCDataSend> m_clientRPCTransfers = new List<RPCDataSend>();
	
	public RPCDataReceiver RPCDataReceiver { get; set; }
	
	public override void Initialise()
	{
		// Must run after RPCDataReceiver is assigned, or acknowledgements never reach the senders.
		RPCDataReceiver.ReceivePartDataEvent.RegisterListener(this.RPCDataPartReceiveSuccess);
	}
	
	public override void Update()
	{
		for (int i = 0; i < m_clientRPCTransfers.Count; i++)
		{
			m_clientRPCTransfers[i].Update();
		}
	}
	
	/// <summary>
	/// If the requested ID is already queued, the next value of lastUsedTransferID is used instead.
	/// The ID actually assigned is returned, and callers must use it for later queries.
	/// </summary>
	public override int InitiateTransfer(byte[] data, int transferID, bool trackCompletion, Priority priority, eContentImageType zContentImageType)
	{
		bool transferExists = m_clientRPCTransfers.Exists( ct => ct.TransferID == transferID);
		
		int thisTransferID = transferExists ? ++lastUsedTransferID : transferID; 
		
		RPCDataSend ts = new RPCDataSend();
		int i = 0;
        ts.Setup(data, i, thisTransferID, this.NetworkView, zContentImageType);
        
		m_clientRPCTransfers.Add(ts);
				
		return thisTransferID;
	}
	
	/// <summary>
	/// An unknown ID logs an error and reads as not complete.
	/// </summary>
	public override bool GetTransferCompleted(int transferID)
	{
		bool exists = m_clientRPCTransfers.Exists(ct => ct.TransferID == transferID);
		
		Dbg.LogErrorIf(!exists, "Don't have a transfer with ID "+transferID);
		if (exists)
            return m_clientRPCTransfers.Find( ct => ct.TransferID == transferID ).GetIsComplete();
		
		return false;
	}
	
	public override bool GetTransferSuccessful(int transferID)
	{
		bool exists = m_clientRPCTransfers.Exists(ct => ct.TransferID == transferID);
		
		Dbg.LogErrorIf(!exists, "Don't have a transfer with ID "+transferID);
		if (exists)
			return m_clientRPCTransfers.Find( ct => ct.TransferID == transferID ).GetIsSuccessful();
		
		return false;
	}
	
	/// <summary>
	/// Deletes the transfer even if it has not finished; in that case it only logs an error.
	/// </summary>
	public override void DeleteTransfer(int transferID)
	{
        bool exists = m_clientRPCTransfers.Exists(ct => ct.TransferID == transferID);

        Dbg.LogErrorIf(!exists, "Don't have a transfer with ID " + transferID);
        if (exists)
        {
            RPCDataSend ts = m_clientRPCTransfers.Find(ct => ct.TransferID == transferID);

            Dbg.LogErrorIf(!ts.GetIsComplete(), "Deleting transfer " + transferID + " which hasn't completed!");
            m_clientRPCTransfers.RemoveAll( ct => ct.TransferID == transferID );
        }
	}
	
	public override void CancelExistingTransferIfNotStarted(eContentImageType zContentImageType)
	{
		throw new NotImplementedException();
	}
	
	/// <summary>
	/// Both outcomes reach ClientToServer_AcknowledgeClientReceiptOfPart, so a failure report also
	/// frees an in-transit slot on the sender.
	/// </summary>
	private void RPCDataPartReceiveSuccess(DataReceiver.ReceivePartData zData)
	{
		if (zData.success)
		{
			ImageSendPartReceiveSuccess(zData.transferIdx, zData.totalPictureBytes, zData.partIndex, zData.partCount, zData.networkMessageInfo);
		}
		else
		{
			ImageSendPartReceiveFail(zData.transferIdx, zData.totalPictureBytes, zData.partIndex, zData.partCount, zData.networkMessageInfo);
		}
	}
	
	private void ImageSendPartReceiveSuccess(int transferIdx, int totalSizeBytes, int partIndex, int partCount, NetworkMessageInfo networkMessageInfo)
	{
		if (m_clientRPCTransfers.Exists(ct => ct.TransferID == transferIdx))
		{
			RPCDataSend ts = m_clientRPCTransfers.Find(ct => ct.TransferID == transferIdx);
			ts.ClientToServer_AcknowledgeClientReceiptOfPart(totalSizeBytes, partIndex, partCount, networkMessageInfo.sender.guid);
		}
	}
	
	private void ImageSendPartReceiveFail(int transferIdx, int totalSizeBytes, int partIndex, int partCount, NetworkMessageInfo networkMessageInfo)
	{
		if (m_clientRPCTransfers.Exists(ct => ct.TransferID == transferIdx))
		{
			RPCDataSend ts = m_clientRPCTransfers.Find(ct => ct.TransferID == transferIdx);
			ts.ClientToServer_AcknowledgeClientReceiptOfPart(totalSizeBytes, partIndex, partCount, networkMessageInfo.sender.guid);
		}
	}
}
