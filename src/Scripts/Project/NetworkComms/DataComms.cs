/*
 * CreateNetworkMessage writes the header and message into one send buffer and returns the number
 * of bytes to send. On receipt, CheckMessageStart tests the signature, and ProcessMessage reads
 * the transfer ID and size back, checking that the size fits what arrived.
 */
using System;

// The header around each transfer: signature, transfer ID, message size (little-endian ints), then the message.
public static class DataComms
{
	public static readonly byte[] MessageSignature = new byte[] { 68, 67, 77, 83 };
	/// <summary>
	/// Signature, transfer ID and size take four bytes each: 4 + 4 + 4 = 12.
	/// </summary>
	public const int HeaderSize = 12;

	public static int CreateNetworkMessage(byte[] zData, int zDataSize, int zTransferID, byte[] zBuffer)
	{
		// Rejects a size that is negative, larger than zData, or too big for the buffer; a
		// 100-byte buffer holds at most 88 message bytes.
		if (zDataSize < 0 || zDataSize > zData.Length || HeaderSize + zDataSize > zBuffer.Length)
		{
			throw new ArgumentOutOfRangeException("zDataSize", "DataComms: message of " + zDataSize + " bytes doesn't fit the send buffer");
		}
		Array.Copy(MessageSignature, zBuffer, MessageSignature.Length);
		ByteConvert.GetBytes(zTransferID, zBuffer, 4);
		ByteConvert.GetBytes(zDataSize, zBuffer, 8);
		Array.Copy(zData, 0, zBuffer, HeaderSize, zDataSize);
		// Total length to send; for example, 50 message bytes give 62.
		return HeaderSize + zDataSize;
	}

	public static bool CheckMessageStart(byte[] zData)
	{
		// Requires a whole header, not just the signature, so a short packet fails here.
		if (zData == null || zData.Length < HeaderSize) return false;
		for (int i = 0; i < MessageSignature.Length; i++)
		{
			if (zData[i] != MessageSignature[i]) return false;
		}
		return true;
	}

	public static bool ProcessMessage(byte[] zData, int zDataSize, ref int zTransferID, ref int zHeaderSize, ref int zMessageSize)
	{
		if (zDataSize < HeaderSize || zDataSize > zData.Length || !CheckMessageStart(zData)) return false;
		int messageSize = BitConverter.ToInt32(zData, 8);
		// Trailing bytes are allowed, but the stated size must fit, so 62 bytes received allow up
		// to 50. On false, the ref values are left unchanged.
		if (messageSize < 0 || messageSize > zDataSize - HeaderSize) return false;
		zTransferID = BitConverter.ToInt32(zData, 4);
		zHeaderSize = HeaderSize;
		zMessageSize = messageSize;
		return true;
	}
}
