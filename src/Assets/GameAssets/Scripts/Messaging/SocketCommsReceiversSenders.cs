/*
 * Socket-backed ends of the JSON messaging. The receiver polls a data provider and decodes a UTF-8
 * payload for HandleJSON, and the sender UTF-8 encodes serialised messages and hands them to a
 * send queue. Both sides pass the same -7503 value to the transport.
 */
using UnityEngine;
using System;
using Object = System.Object;
using UnityEngine.Networking;

public class JSONSocketReceive : JSONReceive
{
	/// <summary>
	/// Reused 131072-byte receive buffer; the ref length from TryGetData says how much of it
	/// belongs to the current payload.
	/// </summary>
	private byte[] m_data = new byte[131072];

	public IDataCommsProvider SocketDataComms { get; set; }

	/// <summary>
	/// Ticks the handlers first, then reads at most one payload per call. It copies exactly
	/// dataLength bytes so leftover bytes from earlier, longer payloads are never decoded, and
	/// stamps the message with Network.time. SocketDataComms must be assigned before the first
	/// call.
	/// </summary>
	public override void Update()
    {
		base.Update();

		int dataLength = 0;
		int connectionId = 0;
		if (SocketDataComms.TryGetData(-7503, connectionId, m_data, ref dataLength))
		{
			byte[] data = new byte[dataLength];
			System.Array.Copy(m_data, data, dataLength);

			string jsonStr = System.Text.Encoding.UTF8.GetString(data);
			HandleJSON(jsonStr, Network.time);
		}
	}
}

public class JSONSocketSend : JSONSend
{
	public SocketDataSendQueue SendQueue { get; set; }
	public IDataCommsProvider SocketDataComms { get; set; }

	protected override void Send( object message )
    {
		string jsonString = JsonSerialize(message);
		byte[] messageBytes = System.Text.Encoding.UTF8.GetBytes(jsonString);

		// Queued at default priority with no image type; the overload below differs only in the
		// image type it passes.
		SendQueue.InitiateTransfer( messageBytes, -7503, false, DataSendQueue.Priority.Default, eContentImageType.NotSet );
	}

	protected override void Send( object message, eContentImageType zContentImageType )
    {
		string jsonString = JsonSerialize(message);
		byte[] messageBytes = System.Text.Encoding.UTF8.GetBytes(jsonString);

		SendQueue.InitiateTransfer( messageBytes, -7503, false, DataSendQueue.Priority.Default, zContentImageType );
	}
}
