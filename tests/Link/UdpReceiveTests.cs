/*
 * Reassembles one transfer from UDP parts fed in the order 2, 0, 1, expecting the received bytes
 * to equal the original message.
 */
using System.Linq;
using Xunit;

// The console link's receive side: parts of one transfer, in any order, become the whole message again.
public class UdpReceiveTests
{
    [Fact]
    public void PartsArrivingOutOfOrderAreReassembledIntoOneTransfer()
    {
        byte[] message = Enumerable.Range(0, 100).Select(i => (byte)i).ToArray();
        UDPAcknowledgedReceive receive = new UDPAcknowledgedReceive(null, 1f, 0.1f, 0.5f, 0.5f, 5f, _ => { }, false);
        byte[] received = null;
        receive.OnTransferReceived += (ip, port, data, size) => received = data.Take(size).ToArray();

        foreach (int partIdx in new[] { 2, 0, 1 })
        {
            UDPPart part = new UDPPart();
            // The parts hold bytes 0–39, 40–79 and 80–99; the last is Min(40, 100 − 80) = 20 bytes
            // long.
            int offset = partIdx * 40;
            part.MakePart(message, offset, System.Math.Min(40, message.Length - offset), 7, partIdx, 3);
            receive.OnDataReceived(part.Buffer, part.DataSize);
        }
        // The parts are already fed, so a single Update is expected to complete the transfer.
        receive.Update(0f, 0.1f);

        Assert.Equal(message, received);
    }
}
