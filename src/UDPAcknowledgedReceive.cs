/*
 * Reassembles numbered UDP parts of a transfer into pooled receive buffers. It answers each part
 * with an acknowledgement that lists the part IDs still missing as four 64-bit masks.
 * OnDataReceived fills buffers and queues acks. Update, called with a clock value, raises
 * OnTransferReceived for finished buffers, drops idle ones after an adaptive timeout and may queue
 * a heartbeat ack. ThreadFunc drains the ack queue through UDPSend. The ack queue and the object
 * pools are shared under two locks, while the list of active buffers is used without a lock; acks
 * go to the address set by SetAckIP and SetAckPort, and heartbeats wait until both are set.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class UDPAcknowledgedReceive
{
    /// <summary>
    /// Raised from Update, not from OnDataReceived; dataSize is the byte count fixed when the
    /// transfer's last part arrived.
    /// </summary>
    public delegate void TransferReceivedDelegate(string ipAddress, int portOffset, byte[] data, int dataSize);
    public event TransferReceivedDelegate OnTransferReceived;

    public delegate void OnParamChangeDelegate(string ipAddress, int portOffset, float newParam);
    /// <summary>
    /// Static, so one subscriber list hears timeout changes from every instance; the IP and port
    /// offset tell the instances apart.
    /// </summary>
    public static event OnParamChangeDelegate OnReceiveTimeoutChanged;

    /// <summary>
    /// Counts every datagram that passes the part-data check, including parts then rejected as
    /// invalid, repeats and parts of already completed transfers; Reset zeroes it.
    /// </summary>
    public double PartsReceived;
    /// <summary>
    /// Counts only parts that were still pending in their buffer, so each part of a buffered
    /// transfer adds one.
    /// </summary>
    public double TotalBufferParts;

    /// <summary>
    /// Holds one transfer under reassembly; it comes from a fixed-size pool, so the number of
    /// transfers received at once is bounded by NetworkConfig.UDPReceiveNumCompleteBuffers.
    /// </summary>
    private class ReceiveBuffer : IPoolItem
    {
        /// <summary>
        /// Set when a part arrives and cleared by the next timeout check, which restamps
        /// LastActivityTime; a buffer is dropped only after a whole timeout passes with the flag
        /// clear.
        /// </summary>
        public bool ActivityFlag = false;
        public int TransferID = -1;
        public byte[] DataBuffer = new byte[s_receiveBufferSize];
        /// <summary>
        /// Filled with 0..partsInTransfer-1 on the transfer's first part and shrunk as parts
        /// arrive, so an empty list means the transfer is complete.
        /// </summary>
        public List<int> PendingPartIDs = new List<int>();
        public int DataSize = -1;
        public float LastActivityTime = -1;

        public void Reset()
        {
            TransferID = -1;
            PendingPartIDs.Clear();
            DataSize = -1;
            LastActivityTime = -1;
        }
    }

    /// <summary>
    /// A queued acknowledgement: a set bit marks a part ID still missing, at bit (ID % 64) of the
    /// word covering that ID's block of 64.
    /// </summary>
    private class PendingSendAck : IPoolItem
    {
        public ulong PartIDs_0_63 = 0;
        public ulong PartIDs_64_127 = 0;
        public ulong PartIDs_128_191 = 0;
        public ulong PartIDs_192_255 = 0;
        public int TransferID = -1;
        public void Reset()
        {
            TransferID = -1;
            PartIDs_0_63 = 0;
            PartIDs_64_127 = 0;
            PartIDs_128_191 = 0;
            PartIDs_192_255 = 0;
        }
    }

    /// <summary>
    /// Length of the history of completed transfer IDs used to re-acknowledge late repeats of their
    /// parts.
    /// </summary>
    private const int s_maxRecentTransferIDs = 10;
    /// <summary>
    /// Bytes per receive buffer; each part's payload is written into it at the offset the part
    /// carries.
    /// </summary>
    private const int s_receiveBufferSize = 131072;

    private UDPSend m_udpSend;
    private List<PendingSendAck> m_pendingAcks = new List<PendingSendAck>();
    private object m_pendingAcksLock = new object();

    private Action<object> m_logDelegate = null;

    private List<ReceiveBuffer> m_activeBuffers = new List<ReceiveBuffer>();

    private TypeFactory m_factory = new TypeFactory();
    private object m_factoryLock = new object();

    /// <summary>
    /// Serialization buffer used only by Thread_SendQueuedAcks and reused for every ack it sends.
    /// </summary>
    private UDPAcknowledgement m_thread_ackBuffer = new UDPAcknowledgement();

    private int m_ackPortOffset = -1;
    private int m_ackPort = -1;
    private string m_senderIP = string.Empty;
    private AIMDParam m_partReceiveTimeout;
    private bool m_enableHeartbeat = false;

    /// <summary>
    /// FIFO of the most recently completed transfer IDs, capped at s_maxRecentTransferIDs.
    /// </summary>
    private Queue<int> m_recentlyCompletedTransferIDs = new Queue<int>();
    /// <summary>
    /// Copy of the last ack handed to UDPSend, re-queued as a heartbeat; it is not pooled and is
    /// never itself put in m_pendingAcks.
    /// </summary>
    private PendingSendAck m_heartbeatAck = new PendingSendAck();
    /// <summary>
    /// Pushed forward whenever an ack is sent or OnSendActivity is called, so heartbeats go out
    /// only after a quiet period.
    /// </summary>
    private DateTime m_nextHeartbeatTime = DateTime.Now.AddSeconds(NetworkConfig.ConnectionHeartbeatFrequency);

    public UDPAcknowledgedReceive(UDPSend udpSend, 
        float initialPartReceiveTimeout, float partReceiveSuccessAdd, float partReceiveFailureMultiply, float partReceiveMin, float partReceiveMax,
        Action<object> logDelegate, bool verboseLogging)
    {
        m_verboseLogging = verboseLogging;
        m_factory.AddPool<ReceiveBuffer>(NetworkConfig.UDPReceiveNumCompleteBuffers);
        m_factory.AddPool<PendingSendAck>(128);
        m_udpSend = udpSend;
        m_logDelegate = logDelegate;
        m_partReceiveTimeout = new AIMDParam(
            initialPartReceiveTimeout,
            partReceiveSuccessAdd,
            partReceiveFailureMultiply,
            partReceiveMin,
            partReceiveMax);
        // Every change to the part timeout is logged when verbose and forwarded to
        // OnReceiveTimeoutChanged.
        m_partReceiveTimeout.OnChange += OnPartReceiveTimeoutParamChange;
    }

    private bool m_verboseLogging = false;
    /// <summary>
    /// Tags the change with m_senderIP and m_ackPortOffset as they are at that moment, which are
    /// empty and -1 until SetAckIP and SetAckPort are called.
    /// </summary>
    private void OnPartReceiveTimeoutParamChange(float newValue)
    {
        if (m_verboseLogging)
        {
            m_logDelegate("UDPAcknowledgedReceive: timeout is now " + newValue);
        }

        if (OnReceiveTimeoutChanged != null)
        {
            OnReceiveTimeoutChanged(m_senderIP, m_ackPortOffset, newValue);
        }
    }

    /// <summary>
    /// Completed buffers are reported before the timeout pass can drop them as idle, and the
    /// heartbeat check runs last.
    /// </summary>
    public void Update(float currentTime, float deltaTime)
    {
        Update_NotifyCompleteBuffers();
        Update_CheckForTimeouts(currentTime);
        EnqueueHeartbeat();
    }

    private bool m_resetting = false;

    /// <summary>
    /// Sends queued acks, but returns at once when WifiInformation reports no Wi-Fi or a Reset is
    /// in progress, leaving the queue for a later call.
    /// </summary>
    public void ThreadFunc()
    {
        if (!WifiInformation.IsWifiAvailable)
        {
            return;
        }
        if (m_resetting) return;
        if (m_resetting) return;
        Thread_SendQueuedAcks();
    }

    public void SetAckIP(string ipAddress)
    {
        m_senderIP = ipAddress;
    }

    public void SetAckPort(int ackPort, int ackPortOffset)
    {
        Dbg.AssertMessage(ackPortOffset > -1, "Bad port offset!");
        m_ackPortOffset = ackPortOffset;
        m_ackPort = ackPort;
    }

    /// <summary>
    /// Entry point for each raw datagram. Parts of a recently completed transfer get an all-clear
    /// ack. Other parts are copied into their transfer's buffer and answered with the current
    /// missing set. Example: in a 3-part transfer whose parts 0 and 2 have arrived, the ack has
    /// only bit 1 set in the first mask.
    /// </summary>
    public void OnDataReceived(byte[] data, int dataSize)
    {
        int resultCode = 0;
        if (UDPPart.GetIsPartData(data, dataSize, ref resultCode))
        {
            PartsReceived++;
            int transferID = -1;
            int partID = -1;
            int partsInTransfer = -1;
            UDPPart.ReadPartInfo(data, ref transferID, ref partID, ref partsInTransfer);
            if (m_verboseLogging)
            {
                m_logDelegate("UDPAcknowledgedReceive.OnDataReceived - got data: transfer " + transferID
                    + " part " + partID + " of " + partsInTransfer + " from " + m_senderIP + " " + m_ackPortOffset);
            }
            // Every part carries at least one byte, so a transfer can't have more parts than the receive buffer has bytes
            if (partsInTransfer <= 0 || partsInTransfer > s_receiveBufferSize
                || partID < 0 || partID >= partsInTransfer)
            {
                m_logDelegate("UDPAcknowledgedReceive.OnDataReceived - invalid part info: transfer " + transferID
                    + " part " + partID + " of " + partsInTransfer);
                return;
            }
            // A repeat from a finished transfer means the sender missed the final ack; that
            // transfer has no buffer any more, so an all-zero ack (nothing missing) is sent
            // instead.
            if (m_recentlyCompletedTransferIDs.Contains(transferID))
            {
                bool completedTransferIsStillPendingAck = false;
                // Waits at most 1 ms for the lock; if it isn't taken the flag stays false and an
                // ack is queued anyway, where EnqueueAcknowledgement merges it into any ack
                // already waiting for that transfer.
                if (System.Threading.Monitor.TryEnter(m_pendingAcksLock, 1))
                {
                    try
                    {
                        for (int i = 0; i < m_pendingAcks.Count; i++)
                        {
                            if (m_pendingAcks[i].TransferID == transferID)
                            {
                                completedTransferIsStillPendingAck = true;
                                break;
                            }
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(m_pendingAcksLock);
                    }
                }
                if (!completedTransferIsStillPendingAck)
                {
                    m_logDelegate("  Transfer " + transferID + " recently completed - sending another acknowledgement");
                    EnqueueAcknowledgement(0, 0, 0, 0, transferID);
                }
            }
            else
            {
                bool freshBuffer = false;
                ReceiveBuffer buffer = GetBuffer(transferID, out freshBuffer);
                if (buffer != null)
                {
                    // Only the first part seen for a transfer seeds the missing list, using that
                    // part's own partsInTransfer.
                    if (freshBuffer)
                    {
                        for (int i = 0; i < partsInTransfer; i++)
                        {
                            buffer.PendingPartIDs.Add(i);
                        }
                    }
                    int dataOffset = -1;
                    int dataOutSize = -1;
                    // Copies the payload into the buffer at the offset the part carries and
                    // reports that offset and the byte count.
                    UDPPart.ReadPartData(data, buffer.DataBuffer, ref dataOffset, ref dataOutSize);

                    // Example: if the last part starts at offset 3000 and carries 200 bytes,
                    // DataSize becomes 3200.
                    if (partID == partsInTransfer - 1)
                    {
                        //The last part is smaller than the others and modifies the total size of the buffer
                        buffer.DataSize = dataOffset + dataOutSize;
                    }
                    if (!buffer.PendingPartIDs.Contains(partID))
                    {
                        //The server has responded timely. Let this increase the timeout slightly, making it easier to set the buffer timeout higher
                        m_partReceiveTimeout.OnSuccess();
                    }

                    if (buffer.PendingPartIDs.Contains(partID))
                    {
                        TotalBufferParts++;
                    }

                    // Remove does nothing for a repeat, so repeats change neither the missing list
                    // nor TotalBufferParts.
                    buffer.PendingPartIDs.Remove(partID);

                    if (m_verboseLogging)
                    {
                        string pendingParts = string.Empty;
                        for (int i = 0; i < buffer.PendingPartIDs.Count; i++)
                        {
                            pendingParts += buffer.PendingPartIDs[i] + ",";
                        }
                        m_logDelegate(" Remaining parts: " + pendingParts);
                    }
                    // Marks the buffer active so the next Update_CheckForTimeouts restamps its
                    // activity time instead of dropping it.
                    buffer.ActivityFlag = true;
                    // Every accepted part, repeats included, queues an ack carrying the whole
                    // current missing set.
                    EnqueueAcknowledgement(buffer.PendingPartIDs, transferID);
                }
                else
                {
                    m_logDelegate("***UDPAcknowledgedReceive ran out of receive buffers!!");
                }
            }
        }
        else if (m_verboseLogging)
        {
            m_logDelegate("UDPAcknowledgedReceive.OnDataReceived - doesn't look like part data - code " + resultCode);
        }
    }

    /// <summary>
    /// Packs missing IDs into four masks. Example: ID 70 goes to the 64..127 word as bit 70 % 64 =
    /// 6, and pending {0, 2, 70} gives masks 5, 64, 0, 0. Every ID from 192 up falls in the last
    /// word at bit ID % 64.
    /// </summary>
    private void EnqueueAcknowledgement(List<int> pendingPartIDs, int transferID)
    {
        ulong maskPart0_63 = 0;
        ulong maskPart64_127 = 0;
        ulong maskPart128_191 = 0;
        ulong maskPart192_255 = 0;
        for (int i = 0; i < pendingPartIDs.Count; i++)
        {
            int partID = pendingPartIDs[i];
            int shiftAmount = partID % 64;
            ulong mask = 1ul << shiftAmount;
            if (partID < 64)
            {
                maskPart0_63 |= mask;
            }
            else if (partID < 128)
            {
                maskPart64_127 |= mask;
            }
            else if (partID < 192)
            {
                maskPart128_191 |= mask;
            }
            else
            {
                maskPart192_255 |= mask;
            }
        }
        EnqueueAcknowledgement(maskPart0_63, maskPart64_127, maskPart128_191, maskPart192_255, transferID);
    }

    /// <summary>
    /// Keeps at most one queued ack per transfer. A transfer's missing set only shrinks, so ANDing
    /// the new masks into a queued one leaves the later, smaller set; for example, queued 0b111 and
    /// new 0b101 give 0b101. The all-zero ack for a completed transfer clears every bit in the same
    /// way.
    /// </summary>
    private void EnqueueAcknowledgement(ulong partIDs0_63, ulong partIDs64_127, ulong partIDs128_191, ulong partIDs192_255, int transferID)
    {
        bool ackAlreadyQueued = false;
        lock (m_pendingAcksLock)
        {
            for (int i = 0; i < m_pendingAcks.Count; i++)
            {
                if (m_pendingAcks[i].TransferID == transferID)
                {
                    m_pendingAcks[i].PartIDs_0_63 &= partIDs0_63;
                    m_pendingAcks[i].PartIDs_64_127 &= partIDs64_127;
                    m_pendingAcks[i].PartIDs_128_191 &= partIDs128_191;
                    m_pendingAcks[i].PartIDs_192_255 &= partIDs192_255;
                    ackAlreadyQueued = true;
                    break;
                }
            }
        }
        // The pool is locked separately from the queue because Thread_SendQueuedAcks returns sent
        // acks to it under m_factoryLock.
        if (!ackAlreadyQueued)
        {
            PendingSendAck ack = null;
            lock (m_factoryLock)
            {
                ack = m_factory.GetMember<PendingSendAck>();
            }
            ack.PartIDs_0_63 = partIDs0_63;
            ack.PartIDs_64_127 = partIDs64_127;
            ack.PartIDs_128_191 = partIDs128_191;
            ack.PartIDs_192_255 = partIDs192_255;
            ack.TransferID = transferID;
            lock (m_pendingAcksLock)
            {
                m_pendingAcks.Add(ack);
            }
        }
    }

    /// <summary>
    /// Returns the buffer already collecting transferID, or takes one from the pool and registers
    /// it as active. It returns null when the pool is exhausted, in which case OnDataReceived logs
    /// and drops the part without an ack.
    /// </summary>
    private ReceiveBuffer GetBuffer(int transferID, out bool freshBuffer)
    {
        // We already have a buffer for this part (transferID)
        for (int i = 0; i < m_activeBuffers.Count; i++)
        {
            if (m_activeBuffers[i].TransferID == transferID)
            {
                freshBuffer = false;
                return m_activeBuffers[i];
            }
        }

        //We don't have a buffer for this part (transferID)

        ReceiveBuffer newBuffer = null;
        lock (m_factoryLock)
        {
            // Availability is checked first so that an empty pool yields null here rather than a
            // GetMember call.
            if (m_factory.GetMemberAvailable(typeof(ReceiveBuffer)))
            {
                newBuffer = m_factory.GetMember<ReceiveBuffer>();
            }
        }
        if (newBuffer != null)
        {
            newBuffer.TransferID = transferID;
            m_activeBuffers.Add(newBuffer);
            freshBuffer = true;
            return newBuffer;
        }

        //We couldn't get a new buffer. This is bad!
        freshBuffer = false;
        return null;
    }

    /// <summary>
    /// Used both to choose which buffers to report and as the predicate for recycling them.
    /// </summary>
    private static bool GetBufferComplete(ReceiveBuffer buffer)
    {
        return buffer.PendingPartIDs.Count == 0;
    }

    /// <summary>
    /// A complete buffer is reported, its ID is recorded so later copies of its parts are only
    /// re-acknowledged, and it is passed to RecycleItems at the end of the same call.
    /// </summary>
    private void Update_NotifyCompleteBuffers()
    {
        for (int i = 0; i < m_activeBuffers.Count; i++)
        {
            if (GetBufferComplete(m_activeBuffers[i]))
            {
                if (m_verboseLogging) { m_logDelegate("UDPAcknowledgedReceive - data complete"); }
                // Handlers receive the pooled DataBuffer itself, which is handed to RecycleItems
                // right after this loop, so they must copy what they need before returning.
                OnTransferReceived(m_senderIP, m_ackPortOffset, m_activeBuffers[i].DataBuffer, m_activeBuffers[i].DataSize);
                m_recentlyCompletedTransferIDs.Enqueue(m_activeBuffers[i].TransferID);
                // With the cap of 10, completing an eleventh transfer drops the oldest ID from the
                // history.
                if (m_recentlyCompletedTransferIDs.Count > s_maxRecentTransferIDs)
                {
                    m_recentlyCompletedTransferIDs.Dequeue();
                }
            }
        }

        lock (m_factoryLock)
        {
            m_factory.RecycleItems<ReceiveBuffer>(m_activeBuffers, GetBufferComplete);
        }
    }

    /// <summary>
    /// Sends queued acks in FIFO order while UDPSend will accept a send. A sent ack becomes the
    /// heartbeat template and its record returns to the pool. An ack that UDPSend refuses goes back
    /// to the end of the queue, and the loop stops until the next call.
    /// </summary>
    private void Thread_SendQueuedAcks()
    {
        bool anyAcks = false;
        lock (m_pendingAcksLock)
        {
            anyAcks = (m_pendingAcks.Count > 0);
        }
        while (anyAcks)
        {
            if (m_udpSend.GetCanStartSend())
            {
                PendingSendAck pendingAck = null;
                lock (m_pendingAcksLock)
                {
                    // Taken off the queue under the lock, so the send itself runs without holding
                    // m_pendingAcksLock.
                    pendingAck = m_pendingAcks[0];
                    m_pendingAcks.RemoveAt(0);
                    anyAcks = (m_pendingAcks.Count > 0);
                }
                m_thread_ackBuffer.MakeAck(pendingAck.TransferID, pendingAck.PartIDs_0_63, pendingAck.PartIDs_64_127, pendingAck.PartIDs_128_191, pendingAck.PartIDs_192_255);
                if (m_verboseLogging) { m_logDelegate("UDPAcknowledgedReceive: acknowledge " + pendingAck.TransferID + " PartIDs_0_63 " + pendingAck.PartIDs_0_63 + " PartIDs_64_127 " + pendingAck.PartIDs_64_127 + " PartIDs_128_191 " + pendingAck.PartIDs_128_191 + " PartIDs_191_256 " + pendingAck.PartIDs_192_255 + " to " + m_senderIP); }
                if (m_udpSend.TryStartDataSend(m_thread_ackBuffer.Buffer, 0, UDPAcknowledgement.DataSize, m_senderIP, m_ackPort, false))
                {
                    // The values are copied rather than keeping pendingAck, because that record
                    // goes back to the pool just below.
                    m_heartbeatAck.PartIDs_0_63 = pendingAck.PartIDs_0_63;
                    m_heartbeatAck.PartIDs_64_127 = pendingAck.PartIDs_64_127;
                    m_heartbeatAck.PartIDs_128_191 = pendingAck.PartIDs_128_191;
                    m_heartbeatAck.PartIDs_192_255 = pendingAck.PartIDs_192_255;
                    m_heartbeatAck.TransferID = pendingAck.TransferID;
                    m_nextHeartbeatTime = DateTime.Now.AddSeconds(NetworkConfig.ConnectionHeartbeatFrequency);
                    lock (m_factoryLock)
                    {
                        m_factory.ReturnMember(pendingAck);
                    }
                }
                else
                {
                    lock (m_pendingAcksLock)
                    {
                        m_pendingAcks.Add(pendingAck);
                    }
                    // Couldn't start a send this thread full :(
                    break;
                }
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Matches the signature of UDPAcknowledgedSend.OnSendActivity; any outgoing activity postpones
    /// the heartbeat by a full ConnectionHeartbeatFrequency.
    /// </summary>
    public void OnSendActivity(string ipAddress, int portOffset)
    {
        m_nextHeartbeatTime = DateTime.Now.AddSeconds(NetworkConfig.ConnectionHeartbeatFrequency);
    }

    /// <summary>
    /// Drops buffers that saw no part for longer than the current part timeout. Example: with a
    /// timeout of 2 and currentTime 10, the threshold is 8. An idle buffer last stamped at 7.5 is
    /// dropped, one stamped at 8.5 survives, and a flagged buffer is restamped to 10 and kept.
    /// </summary>
    private void Update_CheckForTimeouts(float currentTime)
    {
        float threshold = currentTime - m_partReceiveTimeout.Current;
        int i = 0;
        while (i < m_activeBuffers.Count)
        {
            if (!m_activeBuffers[i].ActivityFlag
                && m_activeBuffers[i].LastActivityTime < threshold)
            {
                // Timeout
                m_logDelegate("UDPAcknowledgedReceive: timeout: transfer " + m_activeBuffers[i].TransferID
                    + " " + m_senderIP + " " + m_ackPortOffset);
                m_activeBuffers[i].LastActivityTime = currentTime;
                lock (m_factoryLock)
                {
                    m_factory.ReturnMember(m_activeBuffers[i]);
                }
                // i is not advanced, because the next buffer has shifted into slot i.
                m_activeBuffers.RemoveAt(i);
            }
            else
            {
                if (m_activeBuffers[i].ActivityFlag)
                {
                    m_activeBuffers[i].LastActivityTime = currentTime;
                    m_activeBuffers[i].ActivityFlag = false;
                }
                i++;
            }
        }
    }

    /// <summary>
    /// True while any transfer is partly received; completed ones are gone after Update.
    /// </summary>
    public bool GetIsAnyActivity()
    {
        return m_activeBuffers.Count > 0;
    }

    /// <summary>
    /// Returns every queued ack and active buffer to the pools and clears the history, heartbeat
    /// template and counters. m_resetting makes ThreadFunc skip sending meanwhile, and the locks
    /// are taken pending-acks first, then factory.
    /// </summary>
    public void Reset()
    {
        m_resetting = true;
        lock (m_pendingAcksLock)
        {
            lock (m_factoryLock)
            {
                for (int i = 0; i < m_pendingAcks.Count; i++)
                {
                    m_factory.ReturnMember(m_pendingAcks[i]);
                }
                m_pendingAcks.Clear();
                for (int i = 0; i < m_activeBuffers.Count; i++)
                {
                    m_factory.ReturnMember(m_activeBuffers[i]);
                }
            }
        }
        m_activeBuffers.Clear();
        m_heartbeatAck.Reset();
        m_recentlyCompletedTransferIDs.Clear();
        m_resetting = false;
        PartsReceived = 0;
        TotalBufferParts = 0;
    }

    public void SetEnableHeartbeat(bool enable)
    {
        m_enableHeartbeat = enable;
    }

    /// <summary>
    /// Queues a repeat of the last sent ack once the heartbeat interval has passed. It does so only
    /// when heartbeats are enabled, the sender IP and port offset are set, and the ack queue is
    /// empty. Before any ack is sent, the template holds transfer ID -1 and all-zero masks.
    /// </summary>
    private void EnqueueHeartbeat()
    {
        if (m_enableHeartbeat
            && DateTime.Now >= m_nextHeartbeatTime
            && m_senderIP.Length > 0
            && m_ackPortOffset > -1
            )
        {
            bool okToAdd = false;
            // If the lock stays busy for 1 ms, the heartbeat is retried on a later Update, since
            // m_nextHeartbeatTime is left unchanged.
            if (System.Threading.Monitor.TryEnter(m_pendingAcksLock, 1))
            {
                try
                {
                    okToAdd = (m_pendingAcks.Count < 1);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_pendingAcksLock);
                }
            }
            if (okToAdd)
            {
                EnqueueAcknowledgement(m_heartbeatAck.PartIDs_0_63, m_heartbeatAck.PartIDs_64_127, m_heartbeatAck.PartIDs_128_191, m_heartbeatAck.PartIDs_192_255, m_heartbeatAck.TransferID);
                m_nextHeartbeatTime = DateTime.Now.AddSeconds(NetworkConfig.ConnectionHeartbeatFrequency);
            }
        }
    }

    /// <summary>
    /// Destroys the UDPSend passed to the constructor.
    /// </summary>
    public void Destroy()
    {
        m_udpSend.Destroy();
    }
}
