using System;

/// <summary>Currently only used for converting data into UDP packets, but the idea is you could also convert back.</summary>
public class UDPPart {
    public static byte[] UDPPartIdentifier = new byte[] { 121, 34 };
    /// <summary>
    /// 2 + 5 * 4 = 22 header bytes. MakePart writes them as transfer ID, part count, part index,
    /// payload size, then source offset.
    /// </summary>
    private static int s_headerDataSize = UDPPart.UDPPartIdentifier.Length
        + 4 // number of parts
        + 4 // transfer ID
        + 4 // part idx
        + 4 // offset of data in part
        + 4; // size of data in part

    /// <summary>
    /// Must fit the 22 header bytes plus the largest dataSize passed to MakePart.
    /// </summary>
    public byte[] Buffer = new byte[NetworkConfig.UDPBufferSizeBytes];
    public int DataSize = -1;

    /// <summary>Builds UDPPart with data prepended, stored in its Buffer.</summary>
    public void MakePart(byte[] data, int offset, int dataSize,
        int transferID, int partIdx, int numParts) {
        int idx = 0;
        UDPPartIdentifier.CopyTo(Buffer, 0);
        idx += UDPPartIdentifier.Length;
        ByteConvert.GetBytes(transferID, Buffer, idx);
        idx += 4;
        ByteConvert.GetBytes(numParts, Buffer, idx);
        idx += 4;
        ByteConvert.GetBytes(partIdx, Buffer, idx);
        idx += 4;
        ByteConvert.GetBytes(dataSize, Buffer, idx);
        idx += 4; // add an int for the size of the data in the packet
        // The source offset is stored so ReadPartData can place the payload at the same position
        // in its output.
        ByteConvert.GetBytes(offset, Buffer, idx);
        idx += 4;
        Array.Copy(data, offset, Buffer, idx, dataSize);
        idx += dataSize;

        // DataSize is the whole packet, header included, so a 1000-byte slice gives 1022.
        DataSize = idx;
    }

    /// <summary>This is wasteful... passing an int in then reading it out again
    /// No point trying to skip the packing and unpacking of ints, since it means having to remember where
    /// the int is in the packet
    /// Returns false if the packet doesn't look valid, true if it's all good.</summary>
    public static bool GetIsPartData(byte[] buffer, int dataSize, ref int failCode) {
        // failCode is written only on a failed field check: 1 for identifier, 2 for part count, 3
        // for index, 4 for size. A buffer shorter than the header returns false and leaves
        // failCode untouched.
        bool validFormat = false;
        int offset = 0;
        if (dataSize >= s_headerDataSize) {
            validFormat = true;
        }
        if (validFormat) {
            for (int n = 0; n < UDPPartIdentifier.Length; n++) {
                if (buffer[n] != UDPPartIdentifier[n]) {
                    validFormat = false;
                    failCode = 1;
                    break;
                }
            }
            offset += UDPPartIdentifier.Length;
        }
        if (validFormat) {
            // The transfer ID is skipped without any check.
            offset += 4;
        }
        int numParts = 0;
        if (validFormat) {
            numParts = BitConverter.ToInt32(buffer, offset);
            validFormat = numParts > 0;
            if (!validFormat) {
                failCode = 2;
            }
            offset += 4;
        }
        if (validFormat) {
            int partIdx = BitConverter.ToInt32(buffer, offset);
            validFormat = partIdx >= 0 && partIdx < numParts;
            if (!validFormat) {
                failCode = 3;
            }
            offset += 4;
        }
        if (validFormat) {
            int partLen = BitConverter.ToInt32(buffer, offset);
            validFormat = partLen > 0 && (offset + 4 + partLen <= dataSize);
            if (!validFormat) {
                failCode = 4;
            }
            offset += 4;
        }

        return validFormat;
    }

    // these two won't work if you're using a transfer as your buffer
    // (the packet size will be different); but I can't overload them because of BitConverter things

    public void ReadPartInfo(ref int transferID, ref int partIdx, ref int numParts) {
        ReadPartInfo(this.Buffer, ref transferID, ref partIdx, ref numParts);
    }

    /// <summary>
    /// Reads only the first three fields after the identifier, so data must hold at least 14 bytes.
    /// </summary>
    public static void ReadPartInfo(byte[] data, ref int transferID, ref int partIdx, ref int numParts) {
        int idx = 0;
        idx += UDPPartIdentifier.Length;
        transferID = BitConverter.ToInt32(data, idx);
        idx += 4;
        numParts = BitConverter.ToInt32(data, idx);
        idx += 4;
        partIdx = BitConverter.ToInt32(data, idx);
        idx += 4;
    }

    public static void ReadPartData(byte[] data, byte[] outData, ref int outDataOffset, ref int outDataSize) {
        int idx = 0;
        idx += UDPPartIdentifier.Length;
        int transferID = BitConverter.ToInt32(data, idx);
        idx += 4;
        int numParts = BitConverter.ToInt32(data, idx);
        idx += 4;
        int partIdx = BitConverter.ToInt32(data, idx);
        idx += 4;
        outDataSize = BitConverter.ToInt32(data, idx);
        idx += 4;
        outDataOffset = BitConverter.ToInt32(data, idx);
        idx += 4;
        // outData must be large enough for the stored offset plus size. Otherwise the exception is
        // thrown and nothing is copied.
        if (outDataSize < 0 || outDataOffset < 0
            || outDataSize > data.Length - idx
            || outDataOffset > outData.Length - outDataSize) {
            throw new ArgumentOutOfRangeException("data", "Part offset or size outside of buffer bounds");
        }
        Array.Copy(data, idx, outData, outDataOffset, outDataSize);
    }
}
