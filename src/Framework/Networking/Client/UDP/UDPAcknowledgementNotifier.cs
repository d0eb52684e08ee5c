using System;

/// <summary>Simply accepts an ack and sends the info back to whoever registered for it.</summary>
public class UDPAcknowledgementNotifier {
    /// <summary>
    /// Four 64-bit words, 256 bits in all, passed to handlers in the order ReadAck fills them.
    /// </summary>
    public delegate void AckReceivedDelegate(int transferID,
        ulong parts0_63, ulong parts64_127, ulong parts128_191, ulong parts192_255);

    public event AckReceivedDelegate OnAckReceived;

    public UDPAcknowledgementNotifier(Action<object> logDelegate, bool verboseLogging) {
        m_logDelegate = logDelegate;
        m_verboseLogging = verboseLogging;
    }
    private Action<object> m_logDelegate;
    private bool m_verboseLogging;

    /// <summary>Check if data is an ack, then read it, and relay to whoever has registered for the event.</summary>
    public void ReadAcknowledgement(byte[] data, int dataSize) {
        // Data that is not an ack is only logged when verbose, and no event is raised for it.
        if (UDPAcknowledgement.GetIsAckData(data, dataSize)) {
            int transferID = -1;
            ulong parts0_63 = 0;
            ulong parts64_127 = 0;
            ulong parts128_191 = 0;
            ulong parts192_255 = 0;
            UDPAcknowledgement.ReadAck(data, out transferID,
                out parts0_63, out parts64_127, out parts128_191, out parts192_255);
            if (m_verboseLogging) {
                m_logDelegate("UDPAcknowledgementNotifier.ReadAcknowledgement - transfer " + transferID);
            }
            // The event is raised directly, so a handler must be registered before any ack data is
            // read.
            OnAckReceived(transferID, parts0_63, parts64_127, parts128_191, parts192_255);
        } else {
            if (m_verboseLogging) {
                m_logDelegate("UDPAcknowledgementNotifier - doesn't look like ack data");
            }
        }
    }
}
