/*
 * Passes part-by-part data transfers to listeners. RPCDataReceiver turns legacy NetworkView RPC
 * calls into SendPartData and ReceivePartData events and sends per-part success or failure replies
 * to the server, while SocketDataReceiver ignores those reply calls. The RPC method names are
 * strings, so renaming a method or reordering its parameters breaks the matching RPC on the other
 * side.
 */
using UnityEngine;


/// <summary>
/// Guarantees that the NetworkView cached in Awake is present on the same object.
/// </summary>
[RequireComponent(typeof(NetworkView))]
public class RPCDataReceiver : DataReceiver
{
    private NetworkView cachedNetworkView;
	
	protected virtual void Awake()
	{
		cachedNetworkView = GetComponent<NetworkView>();
	}

    public override void SendPartReceiveSuccess(int transferIdx, int totalSizeBytes, int partIndex, int partCount)
    {
        // Replies go to the server only, carrying the transfer index, total size and part
        // position.
        cachedNetworkView.RPC("RPCDataComms_PartReceiveSuccess", RPCMode.Server, new object[] {transferIdx, totalSizeBytes, partIndex, partCount});
    }

    public override void SendPartReceiveFail(int transferIdx, int totalSizeBytes, int partIndex, int partCount)
    {
        cachedNetworkView.RPC("RPCDataComms_PartReceiveFail", RPCMode.Server, new object[] { transferIdx, totalSizeBytes, partIndex, partCount });
    }

    [RPC]
    void RPCDataComms_SendPartData(int transferIdx, int totalPictureBytes, int pictureByteOffset, int partIndex, int partCount, byte[] partImageData, NetworkMessageInfo networkMessageInfo)
    {
        SendPartData d                  = new SendPartData();
        d.transferIdx                   = transferIdx;
        d.totalPictureBytes             = totalPictureBytes;
        d.pictureByteOffset             = pictureByteOffset;
        d.partIndex                     = partIndex;
        d.partCount                     = partCount;
        d.partImageData                 = partImageData;
        d.networkMessageInfo            = networkMessageInfo;

        sendPartDataEvent.Trigger(d);
    }

    [RPC]
    void RPCDataComms_PartReceiveSuccess(int transferIdx, int totalSizeBytes, int partIndex, int partCount, NetworkMessageInfo networkMessageInfo)
    {
        ReceivePartData d           = new ReceivePartData();
        d.transferIdx               = transferIdx;
        d.totalPictureBytes         = totalSizeBytes;
        d.partIndex                 = partIndex;
        d.partCount                 = partCount;
        d.networkMessageInfo        = networkMessageInfo;
        // The success and failure handlers differ only in this flag, so listeners share one event
        // for both.
        d.success                   = true;

        receivePartDataEvent.Trigger(d);
    }

    [RPC]
    void RPCDataComms_PartReceiveFail(int transferIdx, int totalSizeBytes, int partIndex, int partCount, NetworkMessageInfo networkMessageInfo)
    {
        ReceivePartData d           = new ReceivePartData();
        d.transferIdx               = transferIdx;
        d.totalPictureBytes         = totalSizeBytes;
        d.partIndex                 = partIndex;
        d.partCount                 = partCount;
        d.networkMessageInfo        = networkMessageInfo;
        d.success                   = false;

        receivePartDataEvent.Trigger(d);
    }
}

public class SocketDataReceiver : DataReceiver
{
    public override void SendPartReceiveFail(int transferIdx, int totalSizeBytes, int partIndex, int partCount)
    {
        // Intentionally left blank
    }

    public override void SendPartReceiveSuccess(int transferIdx, int totalSizeBytes, int partIndex, int partCount)
    {
        // Intentionally left blank
    }
}
