using UnityEngine;
using System;

/// <summary>
/// Batch layout: a 4-byte BatchSignature, then for each chunk a 4-byte length, a 4-byte transfer ID
/// and the payload, then the 2-byte BatchEndSignature.
/// </summary>
public class UDPBatch {
    // this batch code is based on the understanding that every single packet is checked for being a batch,
    // so it *shouldn't* clash with other stuff
    public static byte[] BatchSignature = new byte[] { 132, 18, 64, 238 };
    public static byte[] BatchEndSignature = new byte[] { 50, 144 };
    /// <summary>
    /// The length and transfer ID written in front of every chunk, 4 + 4 bytes.
    /// </summary>
    public static int ChunkSignatureSize = 8;

    // NB all client ack code, ping code, size code that uses this needs to have less max size, because
    // batching means... well it has to be prepended to every packet, which pushes the packet size right up. 
    // This massive buffer is actually costing 131kb.
    public static byte[] BatchBuffer = new byte[131062];
    /// <summary>
    /// This is shared static scratch space, so the builders that use it must not run at the same
    /// time.
    /// </summary>
    private static byte[] m_workBuffer = new byte[131062];

    /// <summary>
    /// For payloads of 10 and 20 bytes, totalSize is 4 + (8 + 10) + (8 + 20) + 2 = 52, and
    /// batchBuffer must hold that many bytes.
    /// </summary>
    public static void MakeBatch(byte[] data1, int data1Size, int data1TransferID,
        byte[] data2, int data2Size, int data2TransferID,
        byte[] batchBuffer, ref int totalSize) {

        int offset = 0;
        Array.Copy(BatchSignature, batchBuffer, BatchSignature.Length);
        offset += BatchSignature.Length;

        ByteConvert.GetBytes(data1Size, batchBuffer, offset);
        offset += 4;
        ByteConvert.GetBytes(data1TransferID, batchBuffer, offset);
        offset += 4;
        Array.Copy(data1, 0, batchBuffer, offset, data1Size);
        offset += data1Size;

        ByteConvert.GetBytes(data2Size, batchBuffer, offset);
        offset += 4;
        ByteConvert.GetBytes(data2TransferID, batchBuffer, offset);
        offset += 4;
        Array.Copy(data2, 0, batchBuffer, offset, data2Size);
        offset += data2Size;
        Array.Copy(BatchEndSignature, 0, batchBuffer, offset, BatchEndSignature.Length);
        offset += BatchEndSignature.Length;

        totalSize = offset;
    }

    /// <summary>
    /// One transfer ID has its payload decoded as UTF-8 text; every other ID logs only its length
    /// and ID.
    /// </summary>
    public static void SegmentLog(byte[] data, int len, int offset, int transferID) {
        if (transferID == -7503) {
            string output = System.Text.Encoding.UTF8.GetString(data, offset, len);
            Dbg.LogError("Segment JSON: " + output);
        } else {
            Dbg.LogError("Segment len " + len + " transfer ID " + transferID);
        }
    }

    public delegate void SegmentDelegate(byte[] data, int len, int offset, int transferID);

    /// <summary>
    /// Returns true whenever the leading signature matches, even if the chunks after it are cut
    /// short. onSegment gets the whole array and the payload offset, not a copy.
    /// </summary>
    public static bool ParseBatch(byte[] data, int dataOffset, int dataLen,
        UDPBatch.SegmentDelegate onSegment) {
        int offset = dataOffset;
        int end = dataOffset + dataLen;

        if (dataLen < BatchSignature.Length) {
            return false;
        }

        for (int n = 0; n < BatchSignature.Length; n++) {
            if (data[offset + n] != BatchSignature[n]) {
                return false;
            }
        }

        // this is a batch

        offset += BatchSignature.Length;

        while (offset < end) {
            // The end signature is tested before each chunk header, so a length whose first two
            // bytes equal it also ends the batch.
            if (offset + BatchEndSignature.Length <= end) {
                bool endSigns = true;
                for (int n = 0; n < BatchEndSignature.Length; n++) {
                    if (data[offset + n] != BatchEndSignature[n]) {
                        endSigns = false;
                        break;
                    }
                }
                if (endSigns) {
                    break;
                }

                if (offset + ChunkSignatureSize > end) {
                    break;
                }

                int len = BitConverter.ToInt32(data, offset);
                offset += 4;
                int transferID = BitConverter.ToInt32(data, offset);
                offset += 4;
                // Rejecting a negative or oversized length keeps onSegment from being pointed past
                // end.
                if (len < 0 || len > end - offset) {
                    break;
                }
                onSegment(data, len, offset, transferID);
                offset += len;
            } else {
                break;
            }
        }

        return true;
    }

    // header and footer

    private static bool GetIsUDPBatch(byte[] data, int dataOffset, int len) {
        // A batch must start with BatchSignature and end with BatchEndSignature. len must cover
        // both, or the indexes can fall outside data.
        int offset = dataOffset;
        for (int n = 0; n < BatchSignature.Length; n++) {
            if (data[offset + n] != BatchSignature[n]) {
                return false;
            }
        }

        offset = dataOffset + len - BatchEndSignature.Length;
        for (int n = 0; n < BatchEndSignature.Length; n++) {
            if (data[offset + n] != BatchEndSignature[n]) {
                return false;
            }
        }

        return true;
    }

    private static int GetNextChunkOffset(byte[] data, int dataOffset, int len) {
        if (!GetIsUDPBatch(data, dataOffset, len)) {
            throw new ArgumentException("Not a UDP batch! Check before calling GetNextChunkOffset");
        }
        // The next chunk is written over the end signature, so it starts where that signature
        // began.
        int offset = dataOffset + len - BatchEndSignature.Length;
        return offset;
    }

    /// <summary>Returns where data was written up to within batchData.
    /// You can assume from data's length that the rest of batchData
    /// contains the end marker.</summary>
    private static int AddChunkAtEndOfBatch(byte[] batchData, int batchDataLen,
        byte[] data, int dataLen, int transferID) {
        if (!GetIsUDPBatch(batchData, 0, batchDataLen)) {
            throw new ArgumentException("Not a UDP batch! Check before calling AddChunkAtEndOfBatch");
        }

        int offset = GetNextChunkOffset(batchData, 0, batchDataLen);

        // batchData needs room for batchDataLen + 8 + dataLen bytes, because a fresh end signature
        // follows the new payload.
        ByteConvert.GetBytes(dataLen, batchData, offset);
        offset += 4;
        ByteConvert.GetBytes(transferID, batchData, offset);
        offset += 4;
        Array.Copy(data, 0, batchData, offset, dataLen);
        offset += dataLen;
        Array.Copy(BatchEndSignature, 0, batchData, offset, BatchEndSignature.Length);
        offset += BatchEndSignature.Length;

        return offset;
    }

    private static int AddChunkAtStartOfBatch(byte[] batchData, int batchDataLen,
        byte[] data, int dataLen, int transferID) {
        if (!GetIsUDPBatch(batchData, 0, batchDataLen)) {
            throw new ArgumentException("Not a UDP batch! Check before calling AddChunkAtStartOfBatch");
        }

        int offset = 0;
        Array.Copy(BatchSignature, m_workBuffer, BatchSignature.Length);
        offset += BatchSignature.Length;
        Array.Copy(BatchEndSignature, 0, m_workBuffer, offset, BatchEndSignature.Length);
        offset += BatchEndSignature.Length;
        int limit = AddChunkAtEndOfBatch(m_workBuffer, offset, data, dataLen, transferID);
        Array.Copy(m_workBuffer, batchData, limit);
        return limit;
    }

    private static int AppendBatch(byte[] batchData, int batchDataLen,
        byte[] otherBatchData, int otherBatchDataLen) {
        if (!GetIsUDPBatch(batchData, 0, batchDataLen)) {
            throw new ArgumentException("Not a UDP batch! Check before calling AppendBatch");
        }
        if (!GetIsUDPBatch(otherBatchData, 0, otherBatchDataLen)) {
            throw new ArgumentException("Not a UDP batch! Check before calling AppendBatch");
        }

        // Only the other batch's start signature is skipped, so its chunks and its end signature
        // land on this batch's end signature. A 52-byte batch plus a 30-byte batch gives 50 + 26 =
        // 76 bytes.
        int offset = BatchSignature.Length;

        int existingBatchEndOffset = GetNextChunkOffset(batchData, 0, batchDataLen);
        Array.Copy(otherBatchData, offset, batchData, existingBatchEndOffset, otherBatchDataLen - BatchSignature.Length);
        return existingBatchEndOffset + (otherBatchDataLen - BatchSignature.Length);
    }

    /// <summary>
    /// Wraps data in place, so data must hold dataLen + 14 bytes. For example, a 100-byte packet
    /// becomes 114.
    /// </summary>
    private static int MakeSingleChunkBatch(byte[] data, int dataLen, int transferID) {
        int offset = 0;
        Array.Copy(BatchSignature, m_workBuffer, BatchSignature.Length);
        offset += BatchSignature.Length;
        Array.Copy(BatchEndSignature, 0, m_workBuffer, offset, BatchEndSignature.Length);
        offset += BatchEndSignature.Length;
        int limit = AddChunkAtEndOfBatch(m_workBuffer, offset, data, dataLen, transferID);
        Array.Copy(m_workBuffer, data, limit);
        return limit;
    }

    /// <summary>Appends well-formatted ACK or transfer data to a batch, or builds a batch out of both.
    /// Could get a bit hacky when we have to go unit -> unit batch -> newbatch.</summary>
    public static int AppendData(byte[] inoutData, int inoutDataLen, int inoutTransferID,
        byte[] appendData, int appendDataLen, int appendTransferID) {
        // AppendData produces exactly the length GetTotalBatchedSize predicts, and inoutData must
        // have room for it.
        bool originalIsUDPBatch = GetIsUDPBatch(inoutData, 0, inoutDataLen);
        int origSize = inoutDataLen;
        bool appendBatch = GetIsUDPBatch(appendData, 0, appendDataLen);
        int appendedSize = appendDataLen;

        if (!originalIsUDPBatch) {
            // inoutTransferID is used only here, when inoutData is not already a batch.
            origSize = MakeSingleChunkBatch(inoutData, origSize, inoutTransferID);
        }
        if (appendBatch) {
            origSize = AppendBatch(inoutData, origSize,
                appendData, appendedSize);
        } else {
            origSize = AddChunkAtEndOfBatch(inoutData, origSize, appendData, appendedSize, appendTransferID);
        }
        return origSize;
    }

    /// <summary>
    /// If neither input is batched, a 100-byte and a 40-byte packet merge to 100 + 40 + 4 + 2 + 8 +
    /// 8 = 162 bytes.
    /// </summary>
    public static int GetTotalBatchedSize(byte[] sendData, int sendDataSize, byte[] mergeData, int mergeDataSize) {
        // batch tests
        // 1) are both of them batched
        if (GetIsUDPBatch(sendData, 0, sendDataSize)) {
            // 1b) we have a batched send packet; can we add the merge data to it?
            // if the merge data is batched as well, we can just put the merge data's chunks directly in the send data
            if (GetIsUDPBatch(mergeData, 0, mergeDataSize)) {
                // remove the extra batch signature in the merge batch
                return sendDataSize + mergeDataSize - (BatchSignature.Length + BatchEndSignature.Length);
            }
            // otherwise, we're just adding a packet into the middle of the send data, so the end signature is replaced by the chunk signature
            return sendDataSize + mergeDataSize + ChunkSignatureSize;
        }

        // 2) if we got here and mergePacket is batched, we just have to add the existing send data into the batch
        // as a new chunk in the middle
        if (GetIsUDPBatch(mergeData, 0, mergeDataSize)) {
            return sendDataSize + mergeDataSize + ChunkSignatureSize;
        }
        // 3) if neither are batched, we have to add both data packets as chunks, and we have to create a batch
        return sendDataSize + mergeDataSize + BatchSignature.Length + BatchEndSignature.Length + ChunkSignatureSize + ChunkSignatureSize;
    }
}
