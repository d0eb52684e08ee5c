/*
 * Starts outgoing content transfers to the host and tracks their status. Each start method takes a
 * new transfer ID, describes the content in a JSON message whose fields a builder lambda fills in,
 * and then queues the payload on the socket send queue. DataSendQueue also returns that socket
 * queue, so the RPC queue here is only configured through its setters. Image data and drawing
 * canvases send the JSON message separately, image resources, UGC drawings and audio pack the JSON
 * bytes and the payload into one batch, and UGC writing sends JSON alone. Initialise must run
 * before Update so the queue is set up and its activity and start events reach this object.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// A container that will be active when there is an active connection.
/// </summary>
public class ContentSend
{
    private RPCDataSendQueue rpcContentSendQueue                    = new RPCDataSendQueue();
    private SocketDataSendQueue socketContentSendQueue              = new SocketDataSendQueue();
    /// <summary>
    /// Returns the socket queue, so every transfer queued in this class goes through it.
    /// </summary>
    protected DataSendQueue DataSendQueue                           { get { return socketContentSendQueue;} }
    public SocketDataSendQueue SocketDataSendQueue                  { get { return socketContentSendQueue; } }

    /// <summary>
    /// Local records of sends, matched by player and transfer ID in the status handlers below.
    /// </summary>
    private List<ContentSendTransfer> contentSendTransfers          = new List<ContentSendTransfer>();

    private bool IsConnected                                        { get { return true; } }

    public NetworkView NetworkView                                  { set { rpcContentSendQueue.NetworkView = value; } }
    public RPCDataReceiver RPCDataReceiver                          { set { rpcContentSendQueue.RPCDataReceiver = value; } }
    public JSONSend JSONSend                                        { get; set; }

    /// <summary>
    /// Content categories a tracked send can carry; a fresh record starts as NOT_SET.
    /// </summary>
    public enum eContentType
    {
        NOT_SET,
        QUESTION_DATA,
        RELAY_IMAGE
    }

    /// <summary>
    /// Tracking record for one send; the constructor sets its times to float.MinValue, while Reset
    /// stamps them with the current real time.
    /// </summary>
    private class ContentSendTransfer
    {
        public int              PlayerID;
        public int              TransferID;
        public bool             Completed;
        public bool             Successful;
        public eContentType     Type;
        public NetworkPlayer    TargetNetworkPlayer;
        public float            LastActivityTime;
        public float            StartTime;
        public bool             DataTransferStarted;

        public ContentSendTransfer()
        {
            PlayerID = -1;
            TransferID = -1;
            Completed = false;
            Successful = false;
            TargetNetworkPlayer = new NetworkPlayer();
            Type = eContentType.NOT_SET;
            LastActivityTime = float.MinValue;
            StartTime = float.MinValue;
            DataTransferStarted = false;
        }

        public void Reset()
        {
            PlayerID = -1;
            TransferID = -1;
            Completed = false;
            Successful = false;
            TargetNetworkPlayer = new NetworkPlayer();
            Type = eContentType.NOT_SET;
            LastActivityTime = Time.realtimeSinceStartup;
            StartTime = Time.realtimeSinceStartup;
            DataTransferStarted = false;
        }
    }

    #region Setup
    public void Initialise()
    {
        DataSendQueue.Initialise();

        // Both events feed the status handlers at the end of this class.
        socketContentSendQueue.OnTransferActivity.RegisterListener(OnSendTransferActivity);
        socketContentSendQueue.OnTransferStarted.RegisterListener(OnSendTransferStarted);
    }

    public void Update()
    {
        // The queue advances before the local records are examined.
        DataSendQueue.Update();

        foreach (ContentSendTransfer ct in contentSendTransfers)
        {
            if (IsConnected)
            {
                ct.Completed    = true;
                ct.Successful   = false;
                DataSendQueue.DeleteTransfer(ct.TransferID);
            }
        }
    }

    /// <summary>
    /// Applies a completion notice from the host, checking the queue's view of the same transfer ID
    /// before touching the record.
    /// </summary>
    public void HandleCompleNotification(ContentSendConfirmationHandler.CompleteNotification completeNotification)
    {
        // The record is updated only when the queue reports the transfer complete and a record
        // with that ID exists; otherwise the notice is ignored.
        if (DataSendQueue.GetTransferCompleted(completeNotification.TransferID) &&
            contentSendTransfers.Exists((ContentSendTransfer ct) => ct.TransferID == completeNotification.TransferID) )
        {
            ContentSendTransfer ct = contentSendTransfers.Find((ContentSendTransfer ctx) => ctx.TransferID == completeNotification.TransferID);
            ct.Completed = true;
            // Success needs both sides: a queue success paired with a notice that reports failure
            // still gives false.
            ct.Successful = DataSendQueue.GetTransferSuccessful(completeNotification.TransferID) && completeNotification.Successful;
        }
    }
    #endregion


    #region Public Interface
    public void StartContentTransfer_ImageData(eContentImageType imageDataType, byte[] imageData)
    {
        // IDs come from the queue's counter, which increases by one with each call.
        int transferID = DataSendQueue.GetTransferID();

        // The lambda captures transferID, so the JSON header carries the same ID that is passed to
        // the queue below.
        Action<ImageContentTransferMessage> action = (ImageContentTransferMessage message) =>
        {
            message.TransferType = eContentTransferType.ImageData;
            message.ImageDataType = imageDataType;
            message.TransferID = transferID;
        };
        JSONSend.SendMessage<ImageContentTransferMessage>(action);

        // Passed as the queue's trackCompletion argument; the drawing canvas path is the only one
        // that sets it true.
        bool storeForFutureClients = false;
        // The image is queued as raw bytes after the header message has gone to JSONSend.
        DataSendQueue.InitiateTransfer(imageData, transferID, storeForFutureClients, DataSendQueue.Priority.Default, imageDataType);
    }

    public void StartContentTransfer_DrawingCanvas(byte[] imageData)
    {
        int transferID = DataSendQueue.GetTransferID();

        Action<DrawingCanvasContentTransferMessage> action = (DrawingCanvasContentTransferMessage message) =>
        {
            message.TransferType = eContentTransferType.DrawingCanvas;
            message.TransferID = transferID;
        };
        JSONSend.SendMessage<DrawingCanvasContentTransferMessage>(action);

        bool storeForFutureClients = true;
        // Drawing canvases are queued under the player drawing type, with the same ID as their
        // header.
        DataSendQueue.InitiateTransfer(imageData, transferID, storeForFutureClients, DataSendQueue.Priority.Default, eContentImageType.EncodedPlayerDrawing);
    }

    public void StartContentTransfer_ImageResourceData(byte[] imageData, ClientImageResourceContentTransferMessage.ImageType imgType, string guid)
    {
        int transferID = DataSendQueue.GetTransferID();

        Action<ClientImageResourceContentTransferMessage> action = (ClientImageResourceContentTransferMessage message) =>
        {
            message.ImgType = imgType;
            message.ImageGUID = guid;
            message.TransferID = transferID;
        };
        // Serialized rather than sent, so the JSON bytes can travel inside the same batch as the
        // image.
        byte[] jsonBytes = JSONSend.SerializeMessage<ClientImageResourceContentTransferMessage>(action);

        int outputBatchSize = 0;
        // The batch is written into the shared UDPBatch.BatchBuffer and its length comes back
        // through outputBatchSize; the bytes are copied out below because every batching call uses
        // that buffer.
        UDPBatch.MakeBatch(jsonBytes, jsonBytes.Length, -7503, imageData, imageData.Length, transferID, UDPBatch.BatchBuffer, ref outputBatchSize);

        bool storeForFutureClients = false;

        eContentImageType type = eContentImageType.NotSet;
        // Only player portraits get a content image type; other image kinds are queued as NotSet.
        if (imgType == ClientImageResourceContentTransferMessage.ImageType.PlayerPortrait)
        {
            type = eContentImageType.EncodedPlayerPortrait;
        }

        byte[] output = new byte[outputBatchSize];
        Array.Copy(UDPBatch.BatchBuffer, output, outputBatchSize);
        DataSendQueue.InitiateTransfer(output, DataSendQueue.GetTransferID(), storeForFutureClients, DataSendQueue.Priority.Default, type);
    }

    public void StartContentTransfer_UGCDrawingData(byte[] imageData, string guid, string metadata, string challengeId)
    {
        int transferID = DataSendQueue.GetTransferID();

        Action<ClientImageUGCContentMessage> action = (ClientImageUGCContentMessage message) =>
        {
            message.challengeId = challengeId;
            message.metadata = metadata;
            message.imageId = guid;
            message.TransferID = transferID;
        };
        byte[] jsonBytes = JSONSend.SerializeMessage<ClientImageUGCContentMessage>(action);

        int outputBatchSize = 0;
        UDPBatch.MakeBatch(jsonBytes, jsonBytes.Length, -7503, imageData, imageData.Length, transferID, UDPBatch.BatchBuffer, ref outputBatchSize);

        bool storeForFutureClients = false;

        byte[] output = new byte[outputBatchSize];
        Array.Copy(UDPBatch.BatchBuffer, output, outputBatchSize);
        DataSendQueue.InitiateTransfer(output, DataSendQueue.GetTransferID(), storeForFutureClients, DataSendQueue.Priority.Default, eContentImageType.NotSet);
    }

    /// <summary>
    /// No transfer ID and no queued payload: the question text travels entirely in the JSON
    /// message.
    /// </summary>
    public void StartContentTransfer_UGCWritingData(string zChallengeId, string zQuestionText, string zMetadata)
    {
        Action<ClientQuestionUGCContentMessage> action = (ClientQuestionUGCContentMessage message) =>
        {
            message.challengeId = zChallengeId;
            message.metadata = zMetadata;
            message.question = zQuestionText;
        };
        JSONSend.SendMessage<ClientQuestionUGCContentMessage>(action);
    }

    public void StartContentTransfer_AudioData(byte[] zAudioData, NetworkLibrary.AudioCodec zCodecType)
    {
        int transferID = DataSendQueue.GetTransferID();

        Action<ClientAudioClipContentTransferMessage> action = (ClientAudioClipContentTransferMessage message) =>
        {
            message.TransferID = transferID;
            message.Codec = zCodecType;
        };
        byte[] jsonBytes = JSONSend.SerializeMessage<ClientAudioClipContentTransferMessage>(action);

        int outputBatchSize = 0;
        // Same batching as image resources, with the audio bytes as the payload and the codec
        // named in the JSON part.
        UDPBatch.MakeBatch(jsonBytes, jsonBytes.Length, -7503, zAudioData, zAudioData.Length, transferID, UDPBatch.BatchBuffer, ref outputBatchSize);

        bool storeForFutureClients = false;

        byte[] output = new byte[outputBatchSize];
        Array.Copy(UDPBatch.BatchBuffer, output, outputBatchSize);
        DataSendQueue.InitiateTransfer(output, DataSendQueue.GetTransferID(), storeForFutureClients, DataSendQueue.Priority.Default, eContentImageType.EncodedPlayerAudioMessage);
    }


    public void CancelExistingTransferIfNotStarted(eContentImageType zContentImageType)
    {
        DataSendQueue.CancelExistingTransferIfNotStarted(zContentImageType);
    }

    #endregion


    #region Status Updates
    private void OnSendTransferActivity(TransferReceiveActivityEvent zE)
    {
        int senderID = zE.senderID;
        int transferID = zE.transferID;

        // One timestamp is taken for the whole loop, so all matching records get the same value.
        float time = Time.realtimeSinceStartup;

        // Activity refreshes only records that are still open and match both the sender and the
        // transfer ID.
        foreach (ContentSendTransfer ct in contentSendTransfers)
        {
            if (ct.Completed)
                continue;

            if (ct.PlayerID != senderID)
                continue;

            if (ct.TransferID != transferID)
                continue;

            ct.LastActivityTime = time;
        }
    }

    private void OnSendTransferStarted(TransferReceiveActivityEvent zE)
    {
        int senderID = zE.senderID;
        int transferID = zE.transferID;

        foreach (ContentSendTransfer ct in contentSendTransfers)
        {
            if (ct.Completed)
                continue;

            if (ct.PlayerID != senderID)
                continue;

            if (ct.TransferID != transferID)
                continue;

            // Set when the socket queue reports this transfer as started, using the same
            // open-record match as above.
            ct.DataTransferStarted = true;
        }
    }
    #endregion
}
