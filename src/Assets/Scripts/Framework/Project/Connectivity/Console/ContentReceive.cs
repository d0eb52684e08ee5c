/*
 * Tracks incoming content transfers and, once per Update, tries to collect each one's data from
 * the RPC image receiver or the socket comms provider. Each transfer that has data is handed to
 * its own type through ContentReceiveHandshake. That call comes back into the ProcessData overload
 * for the type, and image and portrait data are then raised as connectivity events wrapped in
 * JPEGTextureHolder objects. Transfers are added through HandleImageTransferEvent and dropped once
 * completed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Details of a transfer are handled by DataImageReceiver.
/// All operations relating to Image transfers are handled by this class.
/// </summary>
public class ContentReceive
{
    private DataImageReceiver imageReceiver = new DataImageReceiver();

    protected WrappedEvent<PrototypeConnectivityEventArgs> prototypeConnectivityEvent = new WrappedEvent<PrototypeConnectivityEventArgs>();
    public IListenableEvent<PrototypeConnectivityEventArgs> PrototypeConnectivityEvent { get { return prototypeConnectivityEvent; } }

    protected WrappedEvent<ConsoleConnectivityEventArgs> consoleConnectivityEvent = new WrappedEvent<ConsoleConnectivityEventArgs>();
    public IListenableEvent<ConsoleConnectivityEventArgs> ConsoleConnectivityEvent { get { return consoleConnectivityEvent; } }

    public JSONSend JSONSend { get; set; }

    public NetworkView NetworkView               { set { imageReceiver.NetworkView = value; } }
    public RPCDataReceiver RPCDataReceiver       { set { imageReceiver.DataReceiver = value; } }
    public IDataCommsProvider SocketDataComms    { get; set; }

    /// <summary>
    /// Image transfers should not overlap with a new request for an image, so using a static array should be ok.
    /// </summary>
    byte[] m_data = new byte[131072];

    public void Initialise()
    {
        imageReceiver.Initialise();
    }

    List<ContentReceiveTransfer> pendingContentTransfers = new List<ContentReceiveTransfer>();

    public void Update()
    {
        foreach (ContentReceiveTransfer ct in pendingContentTransfers)
        {
            // Get the data
            byte[] data = null;
            bool gotData = false;

            data = imageReceiver.GetData(ct.SenderID, ct.DataTransferID);
            // RPC data is checked first; a null result means that path has nothing for this
            // transfer yet.
            if (data != null)
            {
                gotData = true;
            }

            int size = 0;
            // Socket data is copied out of the shared scratch buffer into an array of the exact
            // size, and it replaces any RPC data found for the same transfer.
            bool gotSocketData = SocketDataComms.TryGetData(ct.DataTransferID, ct.SenderID, m_data, ref size);
            if (gotSocketData)
            {
                gotData = true;
                data = new byte[size];
                Array.Copy(m_data, data, size);
            }


            // Process the data
            if (gotData)
            {
                // Process it
                ProcessData(ct, data);

                if (ct.SendAcknowledgement)
                {
                }

                // Transfers without data stay in the list and are polled again next frame.
                ct.Completed = true;
            }
        }

        // Completed transfers are removed after the loop, since removing them while enumerating
        // would throw.
        pendingContentTransfers.RemoveAll((ContentReceiveTransfer ct) => { return ct.Completed; });
    }

    private void ProcessData(ContentReceiveTransfer zTransfer, byte[] zData)
    {
        // The abstract call dispatches to the subclass, which picks the public overload matching
        // its own type.
        zTransfer.ContentReceiveHandshake(this, zData);
    }

    public void ProcessData(ContentReceiveTransfer_TrafficTest zTransfer, byte[] zData)
    {
    }

    public void ProcessData(ContentReceiveTransfer_ImageResource zTransfer, byte[] zData)
    {
        var e = new ImageResourceReceivedEventArgs(new JPEGTextureHolder(zData, zTransfer.GUID), zTransfer.GUID);
        consoleConnectivityEvent.Trigger(e);
    }

    public void ProcessData(ContentReceiveTransfer_PortraitThumbnail zTransfer, byte[] zData)
    {
        // A portrait gets a fresh random GUID each time, unlike image resources, which reuse the
        // GUID carried by the transfer.
        string guid = System.Guid.NewGuid().ToString();
        var e = new PortraitThumbnailReceivedEventArgs(new JPEGTextureHolder(zData, guid), guid, zTransfer.ClientUID);
        consoleConnectivityEvent.Trigger(e);
    }

    /// <summary>
    /// Keeps track of pending transfers.
    /// </summary>
    /// <param name="zTransfer"></param>
    public void HandleImageTransferEvent(ContentReceiveTransfer zTransfer)
    {
        pendingContentTransfers.Add(zTransfer);
    }

    /// <summary>
    /// Time out transfers - see also ContentReceiveTransfer_(xxxx).Reset();
    /// </summary>
    /// <param name="zE"></param>
    public void OnTransferReceiveActivity(TransferReceiveActivityEvent zE)
    {
        // Every pending transfer gets the same time, whatever sender or transfer the event names.
        float time = Time.realtimeSinceStartup;

        for (int i = 0; i < pendingContentTransfers.Count; i++)
        {
            pendingContentTransfers[i].LastActivityTime = time;
        }
    }
}
