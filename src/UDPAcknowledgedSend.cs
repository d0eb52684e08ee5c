/*
 * Splits data written into SendBuffer into numbered parts and sends them through UDPSend, paced by
 * an adaptive cooldown. It resends whatever the receiver's acknowledgement masks still report
 * missing once an adaptive timeout passes. A caller checks GetCanStartSend, fills SendBuffer and
 * calls StartDataSend, then calls Update every frame while OnAcknowledgement feeds acks in. The
 * state runs Idle, Sending, WaitingForAck, back to Sending on a timeout, and to Idle once
 * everything is acknowledged or on Reset. Both AIMDParam values get OnSuccess for each newly
 * acknowledged part and OnFailure on timeouts.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Networking;


public class UDPAcknowledgedSend
{
    public delegate void OnActivityDelegate(string ipAddress, int portOffset);
    /// <summary>
    /// Raised after each part that UDPSend accepts.
    /// </summary>
    public event OnActivityDelegate OnSendActivity;

    public delegate void OnParamChangeDelegate(string ipAddress, int portOffset, float newParam);
    /// <summary>
    /// Static, shared by all instances; the IP and port offset identify which sender's parameter
    /// changed.
    /// </summary>
    public static event OnParamChangeDelegate OnSendCooldownChange;
    public static event OnParamChangeDelegate OnAcknowledgeTimeoutChange;

    /// <summary>
    /// NumPartsSent counts every accepted part send including resends, while NumTransferParts
    /// counts parts created by StartDataSend.
    /// </summary>
    public double NumPartsSent;
    public double NumTransferParts;

    /// <summary>
    /// Callers write the payload here before StartDataSend; every send and resend cuts parts from
    /// it by offset, so it must stay unchanged until the transfer finishes.
    /// </summary>
    public byte[] SendBuffer
    {
        get
        {
            return m_sendBuffer;
        }
    }

    private enum State
    {
        Idle,
        Sending,
        WaitingForAck,
    }

    /// <summary>
    /// Sent is cleared again on a timeout for parts not yet acknowledged, so a part can be sent
    /// several times.
    /// </summary>
    private class SendPart : IPoolItem
    {
        public bool Sent = false;
        public bool Acknowledged = false;
        public int PartIdx = -1;
        public int DataOffset = -1;
        public int DataSize = -1;

        public void Reset()
        {
            PartIdx = -1;
            Sent = false;
            Acknowledged = false;
            DataOffset = -1;
            DataSize = -1;
        }
    }

    private List<SendPart> m_currentParts = new List<SendPart>();

    private TypeFactory m_factory = new TypeFactory();

    private UDPPart m_partBuffer = new UDPPart();

    private UDPSend m_udpSend;
    private State m_state = State.Idle;

    private byte[] m_sendBuffer;
    /// <summary>
    /// Incremented by each StartDataSend, so the first transfer is 1; acks carrying any other ID
    /// are ignored.
    /// </summary>
    private int m_transferID = 0;
    // We wait for an acknowledgement of the sends. If we don't receive even one Acknowledgement 
    // back from the client, we start the timeout. When it goes off, we increase the timeout, and 
    // resend anything that hasn't been acknowledged yet.
    private AIMDParam m_acknowledgeTimeout;
    // We don't want to throttle the thread if we're waiting on lots of sends. We'll send out stuff
    // on a timer with increasing amounts as the timer gets stuck, and decrease the amounts when 
    // we're sending successfully.
    private AIMDParam m_sendCooldown;
    /// <summary>
    /// Seconds left before the next send pass, counted down by frame time in Update_Sending.
    /// </summary>
    private float m_cooldownTimer = 0;

    private System.Action<object> m_logDelegate = null;
    private bool m_verboseLogging = false;
    /// <summary>
    /// Rotating start index for send passes, kept within the part count.
    /// </summary>
    private int m_sendIdxOffset = 0;
    private int m_maxPartSize = -1;

    private string m_remoteIP = string.Empty;
    private int m_portOffset = -1;
    private int m_port = -1;
    private float m_sendActivityTime = -1;

    public UDPAcknowledgedSend(UDPSend udpSend, int bufferSize, int partSize,
        float initialAcknowledgeTimeout, float successTimeoutAdd, float failureTimeoutMultiply, float timeoutMin, float timeoutMax,
        float initialSendCooldown, float sendCooldownSuccessAdd, float sendCooldownFailureMultiply, float sendCooldownMin, float sendCooldownMax,
        Action<object> logDelegate, bool verboseLogging)
    {
        m_sendBuffer = new byte[bufferSize];
        m_maxPartSize = partSize;
        m_acknowledgeTimeout = new AIMDParam(
            initialAcknowledgeTimeout,
            successTimeoutAdd,
            failureTimeoutMultiply,
            timeoutMin,
            timeoutMax);
        m_acknowledgeTimeout.OnChange += OnAckTimeoutParamChange;
        m_logDelegate = logDelegate;
        m_verboseLogging = verboseLogging;
        m_sendCooldown = new AIMDParam(
            initialSendCooldown,
            sendCooldownSuccessAdd,
            sendCooldownFailureMultiply,
            sendCooldownMin,
            sendCooldownMax);
        m_sendCooldown.OnChange += OnSendCooldownParamChange;
        m_udpSend = udpSend;
        // Example: bufferSize 131072 and partSize 1000 give 1 + 131 = 132 pooled parts.
        int maxParts = 1 + bufferSize / partSize; //I don't want to track down whether this should be ceiling or just +1 here, so both :)
        m_factory.AddPool<SendPart>(maxParts);
    }

    private void OnAckTimeoutParamChange(float newValue)
    {
        if (m_verboseLogging)
        {
            m_logDelegate("UDPAcknowledgedSend: ack timeout is now " + newValue);
        }

        if (OnAcknowledgeTimeoutChange != null)
        {
            OnAcknowledgeTimeoutChange(m_remoteIP, m_portOffset, newValue);
        }
    }

    private void OnSendCooldownParamChange(float newValue)
    {
        if (m_verboseLogging)
        {
            m_logDelegate("UDPAcknowledgedSend: send cooldown is now " + newValue);
        }

        if (OnSendCooldownChange != null)
        {
            OnSendCooldownChange(m_remoteIP, m_portOffset, newValue);
        }
    }

    public bool GetCanStartSend()
    {
        return m_state == State.Idle;
    }

    /// <summary>
    /// Example: 2500 bytes with a part size of 1000 become part 0 (offset 0, 1000 bytes), part 1
    /// (offset 1000, 1000 bytes) and part 2 (offset 2000, 500 bytes).
    /// </summary>
    public void StartDataSend(int dataSize, string remoteIP, int portOffset, int port)
    {
        m_transferID++;
        if (m_verboseLogging)
        {
            m_logDelegate("UDPAcknowledgedSend.StartDataSend - size " + dataSize + " - IP " + remoteIP + " - port offset " + portOffset);
        }
        Dbg.AssertMessage(portOffset > -1, "Bad port offset!");
        m_remoteIP = remoteIP;
        m_portOffset = portOffset;
        m_port = port;
        if (m_state != State.Idle)
        {
            throw (new System.Exception("UDPAcknowledgedSend isn't ready to send! Check GetCanStartSend first!"));
        }
        int offset = 0;
        int partID = 0;
        while (offset < dataSize)
        {
            SendPart part = m_factory.GetMember<SendPart>();
            int sendSize = Math.Min(dataSize - offset, m_maxPartSize);
            part.DataOffset = offset;
            part.DataSize = sendSize;
            part.PartIdx = partID;
            if (m_verboseLogging)
            {
                m_logDelegate("   Part " + partID + " offset " + offset + " size " + sendSize);
            }
            m_currentParts.Add(part);

            offset += sendSize;
            partID++;
            NumTransferParts++;
        }
        m_state = State.Sending;
        m_sendIdxOffset = 0;
    }

    /// <summary>
    /// Resets any transfer in progress when this side is not a client and no peer is connected on
    /// port offset 0, then advances the state machine one step.
    /// </summary>
    public void Update()
    {
        if (!ProjectNetworkHelpers.GetIsClient()
            && !ProjectNetworkHelpers.GetIsPeerWithPortOffsetConnected(0)
            && m_state != State.Idle
            )
        {
            m_logDelegate("Peer " + 0 + " not connected: UDPAcknowledgedSend resets");
            Reset();
        }

        switch (m_state)
        {
            case State.Idle:
                // Nothing to do until they actually call "StartSend"
                break;
            case State.Sending:
                Update_Sending();
                break;
            case State.WaitingForAck:
                Update_WaitingForAck();
                break;
        }
    }

    /// <summary>
    /// A set bit means the receiver still lacks that part, so each part's Acknowledged is
    /// recomputed as the bit being clear; for example, part 70 reads bit 6 of parts64_127. An
    /// all-zero set ends the transfer, even while parts are still being sent.
    /// </summary>
    public void OnAcknowledgement(int transferID, ulong parts0_63, ulong parts64_127, ulong parts128_191, ulong parts192_255)
    {
        if (transferID == m_transferID)
        {
            if (m_verboseLogging) { m_logDelegate("UDPAcknowledgedSend - received ack for transfer " + m_transferID); }
            for (int i = 0; i < m_currentParts.Count; i++)
            {
                bool wasAcknowledged = m_currentParts[i].Acknowledged;
                int partIdx = m_currentParts[i].PartIdx;
                int shiftAmount = partIdx % 64;
                ulong mask = 1ul << shiftAmount;
                if (partIdx < 64)
                {
                    m_currentParts[i].Acknowledged = !((parts0_63 & mask) == mask);
                }
                else if (partIdx < 128)
                {
                    m_currentParts[i].Acknowledged = !((parts64_127 & mask) == mask);
                }
                else if (partIdx < 192)
                {
                    m_currentParts[i].Acknowledged = !((parts128_191 & mask) == mask);
                }
                else
                {
                    m_currentParts[i].Acknowledged = !((parts192_255 & mask) == mask);
                }
                if (m_currentParts[i].Acknowledged && !wasAcknowledged)
                {
                    // We've successfully acknowledged a part. This is evidence that the server is responding in a timely manner,
                    // so decrease the acknowledge timeout slightly and increase the cooldown slightly.
                    // (Decrease a timeout == bad, increase a cooldown == bad, so we use two different adders)
                    m_acknowledgeTimeout.OnSuccess();
                    m_sendCooldown.OnSuccess();
                }
            }
            if (parts0_63 == 0 && parts64_127 == 0 && parts128_191 == 0 && parts192_255 == 0)
            {
                if (m_state == State.Sending || m_state == State.WaitingForAck)
                {
                    Finish();
                }
            }
        }
        else
        {
            // This could happen if we're waiting on an acknowledgement for a transfer that timed out due to the host
            // not being there.
        }
    }

    /// <summary>
    /// Once the cooldown expires, each pass walks every part from the rotating offset and sends
    /// each unsent part that UDPSend accepts. A successful send restarts the cooldown for the next
    /// pass but doesn't end this one. The state moves to WaitingForAck only when a pass finds every
    /// part sent.
    /// </summary>
    private void Update_Sending()
    {
        if (m_cooldownTimer > 0)
        {
            m_cooldownTimer -= UnityEngine.Time.deltaTime;
        }
        if (m_cooldownTimer > 0)
        {
            return;
        }
        bool sendingComplete = true;
        // Stamped on every pass, so the ack timeout counts from the last send pass, not from the
        // first send.
        m_sendActivityTime = UnityEngine.Time.realtimeSinceStartup;
        for (int i = 0; i < m_currentParts.Count; i++)
        {
            int sendIdx = (i + m_sendIdxOffset) % m_currentParts.Count;
            if (!m_currentParts[sendIdx].Sent)
            {
                if (m_udpSend.GetCanStartSend())
                {
                    bool success = Send(m_currentParts[sendIdx]);
                    if (success)
                    {
                        m_cooldownTimer = m_sendCooldown.Current;
                        if (OnSendActivity != null)
                        {
                            OnSendActivity(m_remoteIP, m_portOffset);
                        }
                    }
                    else
                    {
                        sendingComplete = false;
                    }
                }
                else
                {
                    // Once UDPSend is busy, the rest of the pass is skipped.
                    sendingComplete = false;
                    break;
                }
            }
        }
        if (sendingComplete) { m_state = State.WaitingForAck; }
        // Moves the start so a pass that stops early begins elsewhere next time; for example, with
        // a ratio of 8 and 20 parts the start goes 0, 8, 16, 4.
        m_sendIdxOffset += NetworkConfig.UDPReceiveSocketBufferSize / NetworkConfig.UDPBufferSizeBytes;
        m_sendIdxOffset %= m_currentParts.Count;
    }

    /// <summary>
    /// Finishes when every part is acknowledged; otherwise it checks whether the ack timeout has
    /// passed.
    /// </summary>
    private void Update_WaitingForAck()
    {
        bool allAckd = true;
        for (int i = 0; i < m_currentParts.Count; i++)
        {
            if (!m_currentParts[i].Sent)
            {
                throw (new System.Exception("Logic error - UDPAcknowledgedSend is waiting for acknowledgement, but a part hasn't been sent!"));
            }
            if (!m_currentParts[i].Acknowledged)
            {
                allAckd = false;
                break;
            }
        }

        if (allAckd)
        {
            Finish();
            m_state = State.Idle;
        }
        else
        {
            CheckTimeouts();
        }
    }

    /// <summary>
    /// Times out when no send pass has happened for longer than the current ack timeout. Each
    /// unacknowledged part is then marked unsent and the state returns to Sending, whose next pass
    /// resends those parts and restamps the activity time.
    /// </summary>
    private void CheckTimeouts()
    {
        float now = UnityEngine.Time.realtimeSinceStartup;
        float threshold = now - m_acknowledgeTimeout.Current;
        bool timeout = m_sendActivityTime < threshold;
        if (timeout)
        {
            m_logDelegate("***UDPAcknowledgedSend: timeout! Transfer " + m_transferID + " " + m_remoteIP + " " + m_portOffset);
            //Increase the timeout, to improve the chance it goes through
            //(and hopefully increases the send rate at the same time)
            //Increase the cooldown, to let communication go through without congestion
            for (int i = 0; i < m_currentParts.Count; i++)
            {
                if (!m_currentParts[i].Acknowledged)
                {
                    m_acknowledgeTimeout.OnFailure();
                    m_sendCooldown.OnFailure();
                }
            }
            //Send again
            for (int i = 0; i < m_currentParts.Count; i++)
            {
                if (!m_currentParts[i].Acknowledged)
                {
                    m_currentParts[i].Sent = false;
                }
            }
            m_state = State.Sending;
        }

    }

    /// <summary>
    /// Builds the part packet from SendBuffer with the transfer ID, part index and part count, then
    /// checks that it parses as part data, only logging if it doesn't. The part is marked sent only
    /// if UDPSend accepts it.
    /// </summary>
    private bool Send(SendPart sendPart)
    {
        if (m_verboseLogging)
        {
            m_logDelegate("UDPAcknowledgedSend: transfer " + m_transferID + " sending part " + sendPart.PartIdx + " of " + m_currentParts.Count + " to " + m_remoteIP + " " + m_port);
        }

        m_partBuffer.MakePart(m_sendBuffer, sendPart.DataOffset, sendPart.DataSize, m_transferID, sendPart.PartIdx, m_currentParts.Count);

        int readCode = -1;
        if (!UDPPart.GetIsPartData(m_partBuffer.Buffer, m_partBuffer.DataSize, ref readCode))
        {
            m_logDelegate("***SANITY CHECK FAIL - reported as not part data - code " + readCode);
        }
        if (m_udpSend.TryStartDataSend(m_partBuffer.Buffer, 0, m_partBuffer.DataSize, m_remoteIP, m_port, false))
        {
            sendPart.Sent = true;
            NumPartsSent++;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// The transfer ID is kept, so late acks for this transfer still match but find no parts.
    /// </summary>
    private void Finish()
    {
        for (int i = 0; i < m_currentParts.Count; i++)
        {
            m_factory.ReturnMember(m_currentParts[i]);
        }
        m_currentParts.Clear();
        m_state = State.Idle;
    }

    public bool GetIsAnyActivity()
    {
        return m_state != State.Idle;
    }

    /// <summary>
    /// Unlike Finish, also zeroes the counters; m_transferID keeps counting.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < m_currentParts.Count; i++)
        {
            m_factory.ReturnMember(m_currentParts[i]);
        }
        m_currentParts.Clear();
        m_state = State.Idle;
        NumPartsSent = 0;
        NumTransferParts = 0;
    }

    public void SetPort(int port)
    {
        m_port = port;
    }

    /// <summary>
    /// Destroys the UDPSend passed to the constructor.
    /// </summary>
    public void Destroy()
    {
        m_udpSend.Destroy();
    }
}
