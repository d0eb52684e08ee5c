/*
 * Abstract base for a component that carries chunked transfers. It raises one event for each
 * incoming part and another for each receipt acknowledgement, and subclasses must implement
 * sending success or failure replies for a part. Subclasses trigger the protected WrappedEvent
 * fields, and consumers subscribe through the read-only IListenableEvent properties.
 */
using UnityEngine;

public abstract class DataReceiver : MonoBehaviour
{
	/// <summary>
	/// One incoming chunk: its byte offset and size within a transfer of totalPictureBytes, plus
	/// its position among partCount parts.
	/// </summary>
	public class SendPartData
	{
		public int transferIdx;
		public int totalPictureBytes;
		public int pictureByteOffset;
		public int partIndex;
		public int partCount;
		public byte[] partImageData;
		public NetworkMessageInfo networkMessageInfo;
	}
		
	/// <summary>
	/// Reply about one chunk. The success flag lets a single event carry both success and failure.
	/// </summary>
	public class ReceivePartData
	{
		public bool success;
		public int transferIdx;
		public int totalPictureBytes;
		public int partIndex;
		public int partCount;
		public NetworkMessageInfo networkMessageInfo;
	}
	
	protected WrappedEvent<SendPartData> sendPartDataEvent = new WrappedEvent<SendPartData>();
	protected WrappedEvent<ReceivePartData> receivePartDataEvent = new WrappedEvent<ReceivePartData>();
	
	public IListenableEvent<SendPartData> SendPartDataEvent { get { return sendPartDataEvent; } }
	public IListenableEvent<ReceivePartData> ReceivePartDataEvent { get { return receivePartDataEvent; } }
	
	
	public abstract void SendPartReceiveSuccess(int transferIdx, int totalSizeBytes, int partIndex, int partCount);
	public abstract void SendPartReceiveFail(int transferIdx, int totalSizeBytes, int partIndex, int partCount);
}
