using System.Linq;
using Xunit;

// The phone joining the console over the real UDP link (LinkRig), and a transfer that survives a lost part.
public class LinkTests
{
    [Fact]
    public void PhoneJoinsConsoleGetsPlayerIdAndSlotAndItsMessageArrives()
    {
        using LinkRig rig = new LinkRig();
        rig.Connect();

        Assert.True(rig.RunUntil(() => rig.Event<PrototypePlayerJoinedEventArgs>() != null));
        PrototypePlayerJoinedEventArgs joined = rig.Event<PrototypePlayerJoinedEventArgs>();
        // The rig's Joined handler answers with player 3 in slot 2, so the phone must report
        // exactly that pair.
        Assert.Equal((3, 2), (joined.PlayerId, joined.SlotId));
        Assert.Equal(DebugConsoleConnectionState.eConnectionStatus.CONNECTED, rig.Connection.Status);

        rig.Phone.SendChatLogMessage(3, "hello console", 42);
        Assert.True(rig.RunUntil(() => rig.ConsoleGot.Any(j => j.Contains("ClientSendChatLogMessage") && j.Contains("hello console"))));
    }

    [Fact]
    public void RefusedJoinReachesThePhoneWithItsReason()
    {
        using LinkRig rig = new LinkRig();
        rig.Console.RefuseReason = (int)ClientUDPCommsProvider.RefuseReason.NoFreeSlots;
        rig.Connect();

        Assert.True(rig.RunUntil(() => rig.Event<DisconnectFromServerEventArgs>() != null));
        // A NoFreeSlots refusal is expected to arrive as the GameFull display message, with no
        // joined event.
        Assert.Equal(NetworkLibrary.eDisconnectDisplayMessage.GameFull, rig.Event<DisconnectFromServerEventArgs>().Message);
        Assert.Null(rig.Event<PrototypePlayerJoinedEventArgs>());
    }

    [Fact]
    public void TransferWhosePartIsLostOnceIsResentAndArrivesWhole()
    {
        using LinkRig rig = new LinkRig(zDropOnce: true);
        rig.Connect();
        Assert.True(rig.RunUntil(() => rig.Event<PrototypePlayerJoinedEventArgs>() != null));

        // The text is 400 entries of five characters ("0000," to "0399,"), 2000 in all. It must be
        // long enough to be cut into parts, so that a part with index 1 exists for the relay to
        // drop.
        string text = string.Concat(Enumerable.Range(0, 400).Select(i => i.ToString("D4") + ","));
        rig.Phone.SendChatLogMessage(3, text, 42);

        Assert.True(rig.RunUntil(() => rig.ConsoleGot.Any(j => j.Contains(text))));
        // The relay drops the first copy of part 1, so a whole message needs at least one resend.
        Assert.True(rig.PartOneCopies >= 2);
    }
}
