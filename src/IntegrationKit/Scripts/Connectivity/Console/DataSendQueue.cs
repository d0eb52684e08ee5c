/*
 * Base for the outgoing transfer queues: it keeps a list of DataTransfer records and a
 * per-instance ID counter, and leaves starting, querying, deleting and cancelling transfers to
 * subclasses. RPCDataSend sends one part through the NetworkView as the RPCDataComms_SendPartData
 * call that RPCDataReceiver handles.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Image Send Queue
/// This class is definitely Unity specific, as it is on the device (Handled by the ConsoleImageReceiver).
/// 
/// Basically everything here is on the Unity class.
/// </summary>
public abstract class DataSendQueue
{
    public enum Priority
    {
        /// <summary>
        /// Stored in each record as an int, so a transfer defaults to 50.
        /// </summary>
        Default         = 50,
        PortraitRelay   = 100,
    }

    protected class DataTransfer
    {
        public byte[] m_data;
        /// <summary>
        /// A value of -1 marks a record with no player or transfer assigned, and Reset puts a
        /// reused record back to these values.
        /// </summary>
        public int    m_playerIDOneBased    = -1;
        public int    m_transferID          = -1;
        public bool   m_complete;
		public bool   m_started; // Has actually started transferring some data
        public bool   m_successful;
        public int    m_priority            = (int)Priority.Default;
        public float  m_lastActivityTime    = -1;
        public float  m_startTime           = -1;
        public bool   m_deleteOnCompletion  = false;
        public eContentImageType contentImageType;

        public DataTransfer()
        {
        }

        public void Reset()
        {
            m_data                  = null;
            m_playerIDOneBased      = -1;
            m_transferID            = -1;
            m_complete              = false;
			m_started               = false;
            m_successful            = false;
            m_deleteOnCompletion    = false;
			m_priority				= (int)Priority.Default;
            m_lastActivityTime      = -1;
            m_startTime             = -1;
        }
    }

    /// <summary>
    /// Timeout in seconds, available to subclasses; nothing in this base class reads it.
    /// </summary>
    protected const float s_transferTimeoutSec = 30;

    protected List<DataTransfer> m_clientTransfers = new List<DataTransfer>();
    protected int lastUsedTransferID;

    public NetworkView NetworkView { get; set; }

    public virtual void Initialise()
    {
    }

    public virtual void Update()
    {
    }
    public int GetTransferID()
    {
        // Pre-increment, so a new queue hands out 1, then 2, and IDs never repeat within one
        // instance; separate queues count independently.
        return ++lastUsedTransferID;
    }

    public abstract int   InitiateTransfer(byte[] data, int transferID, bool trackCompletion, Priority priority, eContentImageType zContentImageType);
    public abstract bool  GetTransferCompleted(int transferID);
    public abstract bool  GetTransferSuccessful(int transferID);
    public abstract void  DeleteTransfer(int transferID);
    public abstract void  CancelExistingTransferIfNotStarted(eContentImageType zContentImageType);
}


/// <summary>
/// NetworkView send function.
/// </summary>
public class RPCDataSend : DataSend
{
    protected override void SendPartData(int transferIdx, int totalPictureBytes, int pictureByteOffset, int partIndex, int partCount, byte[] partImageData)
    {
        // The argument order must match the receiving RPC's parameters, and the call goes to
        // m_networkPlayer only.
        NetworkView.RPC("RPCDataComms_SendPartData", m_networkPlayer, new object[] { transferIdx, totalPictureBytes, pictureByteOffset, partIndex, partCount, partImageData });
    }
}
