/*
 * Holds the per-transfer state for incoming content, with one subclass per kind of content. Reset
 * restores the base defaults, stamps the start and activity times with the current real time, then
 * calls DerivedReset so each subclass can override those defaults.
 */
using UnityEngine;

/// <summary>
/// This class stores data which is unique to a particular transfer object.
/// When a particular Image Transfer ends, then this new data can be
/// forgotten about.
/// </summary>
public abstract class ContentReceiveTransfer
{
    public int    SenderID              = -1;
    public int    DataTransferID        = -1;
    public bool   Completed             = false;
    public bool   SendAcknowledgement   = false;
    /// <summary>
    /// Set from real time since startup, both by Reset and by ContentReceive whenever receive
    /// activity is reported.
    /// </summary>
    public float  LastActivityTime      = -1;
    public float  StartTime             = -1;

    public void   Reset()
    {
        SenderID                = -1;
        DataTransferID          = -1;
        Completed               = false;
        SendAcknowledgement     = false;
        LastActivityTime        = Time.realtimeSinceStartup;
        StartTime               = Time.realtimeSinceStartup;

        // Runs last so subclass values win; for example, an image resource ends with SenderID 0
        // and acknowledgement on, while a portrait thumbnail keeps SenderID -1.
        DerivedReset();
    }

    protected virtual void DerivedReset()
    {

    }

    public abstract void ContentReceiveHandshake(ContentReceive zProcessor, byte[] zData);
}




public class ContentReceiveTransfer_TrafficTest : ContentReceiveTransfer
{
    protected override void DerivedReset()
    {
        SenderID = 0;
        SendAcknowledgement = false;
    }

    public sealed override void ContentReceiveHandshake(ContentReceive zProcessor, byte[] zData)
    {
        // Inside the subclass, this has the subclass type, so overload resolution picks the
        // matching ProcessData in ContentReceive.
        zProcessor.ProcessData(this, zData);
    }
}



public class ContentReceiveTransfer_ImageResource : ContentReceiveTransfer
{
    public string GUID                  = string.Empty;

    protected override void DerivedReset()
    {
        SendAcknowledgement = true;
        GUID                = string.Empty;
        SenderID            = 0;
    }

    public sealed override void ContentReceiveHandshake(ContentReceive zProcessor, byte[] zData)
    {
        zProcessor.ProcessData(this, zData);
    }
}



public class ContentReceiveTransfer_PortraitThumbnail : ContentReceiveTransfer
{
    public string ClientUID = string.Empty;

    protected override void DerivedReset()
    {
        SendAcknowledgement = false;
        ClientUID           = string.Empty;
    }

    public sealed override void ContentReceiveHandshake(ContentReceive zProcessor, byte[] zData)
    {
        zProcessor.ProcessData(this, zData);
    }
}
