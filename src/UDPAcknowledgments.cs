/*
 * Serializes and parses acknowledgement datagrams made of a 2-byte identifier, a 4-byte transfer
 * ID and four 8-byte masks of missing parts. MakeAck writes into the instance Buffer, GetIsAckData
 * recognises a datagram by exact size and identifier, and ReadAck reads the fields back at the
 * same offsets.
 */
using System;

public class UDPAcknowledgement
{
    public static byte[] UDPAckIdentifier = new byte[2] { 138, 51 };
    /// <summary>
    /// 2 + 4 + 4 × 8 = 38 bytes.
    /// </summary>
    public static int DataSize = UDPAckIdentifier.Length + 4 + 8 + 8 + 8 + 8;
    public byte[] Buffer = new byte[DataSize];

    public UDPAcknowledgement()
    {
    }

    public void MakeAck(int transferID, ulong parts0_63, ulong parts64_127, ulong parts128_191, ulong parts192_255)
    {
        int bufferOffset = 0;
        UDPAckIdentifier.CopyTo(Buffer, bufferOffset);
        bufferOffset += UDPAckIdentifier.Length;
        ByteConvert.GetBytes(transferID, Buffer, bufferOffset);
        bufferOffset += sizeof(int);
        ByteConvert.GetBytes(parts0_63, Buffer, bufferOffset);
        bufferOffset += sizeof(ulong);
        ByteConvert.GetBytes(parts64_127, Buffer, bufferOffset);
        bufferOffset += sizeof(ulong);
        ByteConvert.GetBytes(parts128_191, Buffer, bufferOffset);
        bufferOffset += sizeof(ulong);
        ByteConvert.GetBytes(parts192_255, Buffer, bufferOffset);
        bufferOffset += sizeof(ulong);
    }

    /// <summary>
    /// Any datagram whose length isn't exactly DataSize is rejected before the identifier is
    /// compared.
    /// </summary>
    public static bool GetIsAckData(byte[] buffer, int dataSize)
    {
        bool isAckData = false;
        int bufferOffset = 0;
        if (dataSize == DataSize)
        {
            isAckData = true;
        }
        if (isAckData)
        {
            for (int i = 0; i < UDPAckIdentifier.Length; i++)
            {
                if (buffer[bufferOffset] != UDPAckIdentifier[i])
                {
                    isAckData = false;
                    break;
                }
                bufferOffset++;
            }
        }
        return isAckData;
    }

    /// <summary>
    /// Does no validation; GetIsAckData should accept the buffer first.
    /// </summary>
    public static void ReadAck(byte[] buffer, out int transferID, out ulong parts0_63, out ulong parts64_127, out ulong parts128_191, out ulong parts192_255)
    {
        int bufferOffset = 0;
        bufferOffset += UDPAckIdentifier.Length;
        transferID = BitConverter.ToInt32(buffer, bufferOffset);
        bufferOffset += sizeof(int);
        parts0_63 = BitConverter.ToUInt64(buffer, bufferOffset);
        bufferOffset += sizeof(ulong);
        parts64_127 = BitConverter.ToUInt64(buffer, bufferOffset);
        bufferOffset += sizeof(ulong);
        parts128_191 = BitConverter.ToUInt64(buffer, bufferOffset);
        bufferOffset += sizeof(ulong);
        parts192_255 = BitConverter.ToUInt64(buffer, bufferOffset);
        bufferOffset += sizeof(ulong);
    }
}
