/// <summary>
/// Moves byte arrays between clients. Sends are started by transfer and receiver id, and callers
/// poll for completion and activity flags. Received data is copied into a caller's buffer, with its
/// size passed by ref. Connections can be reset and socket readiness set, and receive activity is
/// raised as an event.
/// </summary>
public interface IDataCommsProvider
{
    void Initialise();
    void Update();
    bool GetSendCompleted(int clientID);
    bool GetSendActivityFlag(int clientID);
    void ResetSendActivityFlag(int clientID);
    bool StartDataSend(int transferID, int receiverID, byte[] data);
    bool TryGetData(int dataTransferID, int senderID, byte[] buffer, ref int dataSize);
    void ResetConnection(int receiverID);
    void SetReadyForSockets(bool zReady, int zUDPPortOffset);
    bool GetReadyForSockets();
    void Destroy();
    IListenableEvent<TransferReceiveActivityEvent> OnTransferReceiveActivity
    {
        get;
    }
}
