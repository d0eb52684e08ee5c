/*
 * Concrete DataSend whose SendPartData override has an empty body.
 */
using UnityEngine;

public class SocketDataSend : DataSend
{
    protected override void SendPartData(int transferIdx, int totalPictureBytes, int pictureByteOffset, int partIndex, int partCount, byte[] partImageData)
    {
    }
}
