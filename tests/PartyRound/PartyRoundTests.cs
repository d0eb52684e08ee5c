using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// A party round driven by the console stand-in's messages and the player's touches in the start program.
public class PartyRoundTests
{
    /// <summary>
    /// Three pictures required, a, b and c, one of each.
    /// </summary>
    private const string REQUIRE_ABC = "send {\"TypeString\":\"ResourceRequirementsMessage\",\"Requirements\":[{\"GUID\":\"a\",\"Rqrmnt\":1},{\"GUID\":\"b\",\"Rqrmnt\":1},{\"GUID\":\"c\",\"Rqrmnt\":1}]}";
    /// <summary>
    /// JOKERS is replaced with true or false before sending. It must stay the only occurrence of
    /// that word.
    /// </summary>
    private const string ASK_ABC = "send {\"TypeString\":\"ClientAnswerCommandMessage\",\"action\":9,\"time\":0,\"jokersEnabled\":JOKERS,\"roundID\":4,\"questionBarText\":\"Which is best?\",\"ImageGUIDs\":[\"a\",\"b\",\"c\"]}";
    /// <summary>
    /// The confirm gesture: a drag of flickConfirmView by (0, 600).
    /// </summary>
    private const string FLICK = "drag flickConfirmView 0 600\n";

    private static string Command(int zAction, string zMore = "") =>
        "send {\"TypeString\":\"ClientQuizCommandMessage\",\"action\":" + zAction + ",\"time\":0" + zMore + "}";

    private static string Holding(int zType, string zMore = "") =>
        "send {\"TypeString\":\"ClientHoldingScreenCommandMessage\",\"action\":2,\"time\":0,\"HoldingScreenText\":\"Bob\",\"HoldingScreenType\":" + zType + zMore + "}";

    private static void SendPictures(ConsoleProgram zConsole, params string[] zGuids)
    {
        foreach (string guid in zGuids)
        {
            // Pictures go in a folder beside the console's out folder, with "-in" added to its
            // name. The folder is created on first use.
            string path = Path.Combine(zConsole.OutFolder + "-in", guid + ".jpg");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Only the GUIDs are checked, so an 8x8 JPEG is enough.
            File.WriteAllBytes(path, new UnityEngine.Texture2D(8, 8).EncodeToJPG());
            zConsole.Send("image " + path + " " + guid);
        }
    }

    // Joins, gives the player a joker and the question's three pictures, then asks it with jokers on: CHOOSE_PLAYER_ANSWER.
    private static void AskWithPicturesAndAJoker(ConsoleProgram zConsole, StartProgram zProgram)
    {
        zConsole.Join(zProgram);
        zConsole.Send("send {\"TypeString\":\"SyncJokersQuizStateMessage\",\"NumJokers\":1}");
        zConsole.Send(REQUIRE_ABC);
        // Wait until the phone asks for the pictures before sending them.
        Assert.True(zConsole.WaitFor("\"ResourceGUID\":\"c\""), zConsole.Output);
        SendPictures(zConsole, "a", "b", "c");
        // Ask the question only after every picture has arrived, so the answers show them.
        Assert.True(zConsole.WaitFor("RECV AllResourcesReceivedMessage"), zConsole.Output);
        // Jokers on lets the joker test swipe one after answering.
        zConsole.SendAndAwait(zProgram, ASK_ABC.Replace("JOKERS", "true"), "SCREEN CHOOSE_PLAYER_ANSWER");
    }

    /// <summary>
    /// Escaped so that quotes and braces in zPart match literally.
    /// </summary>
    private static int Count(string zText, string zPart) => Regex.Matches(zText, Regex.Escape(zPart)).Count;

    // The question's three pictures reach CHOOSE_PLAYER_ANSWER; the second card tapped and flicked comes back
    // as its index.
    [Fact]
    public void PicturesReachTheAnswersAndAFlickedAnswerComesBack()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();
        AskWithPicturesAndAJoker(console, program);
        // The index asserted below equals the # number of the button tapped: button#2 gives 2.
        string shown = program.Step("wait 1\nshow\nclick button#2\nwait 1\n" + FLICK);
        Assert.True(console.WaitFor("RECV AnswerIndexResponseMessage"), console.Output);
        program.Finish();

        Assert.Contains("picture pictureUITexture: a", shown);
        Assert.Contains("picture pictureUITexture#2: b", shown);
        Assert.Contains("picture pictureUITexture#3: c", shown);
        Assert.Contains("\"AnswerIndex\":2", console.Output);
    }

    // After the answer the joker is swiped on; the console's SendJoker command comes back as the joker consumed.
    [Fact]
    public void ASwipedJokerComesBackConsumed()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();
        AskWithPicturesAndAJoker(console, program);
        program.Step("wait 1\nclick button#2\nwait 1\n" + FLICK);
        Assert.True(console.WaitFor("RECV AnswerIndexResponseMessage"), console.Output);
        // show before and after the swipe captures the count as 1 and then as 0.
        string shown = program.Step("wait 3\nshow\ndrag jokersButton 200 0\nwait 1\nshow\n");
        // The consumed response only comes after this command.
        console.Send(Command(22));
        Assert.True(console.WaitFor("RECV JokerConsumedResponseMessage"), console.Output);
        program.Finish();

        // [\s\S]* spans lines, which . does not.
        Assert.Matches("jokersNumLabel: 1\n[\\s\\S]*jokersNumLabel: 0\n", shown);
        Assert.Contains("\"jokerConsumed\":true", console.Output);
    }

    // The console's text entry command shows TEXT_ENTRY; the typed answer, flicked, comes back as its text.
    [Fact]
    public void ATypedAnswerComesBack()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();
        console.Join(program);
        console.SendAndAwait(program, "send {\"TypeString\":\"ClientTextEntryCommandMessage\",\"action\":11,\"time\":0,\"TitleText\":\"Say something\"}", "SCREEN TEXT_ENTRY");
        program.Step("wait 1\ntype answerField Hello there\nwait 1\n" + FLICK);
        Assert.True(console.WaitFor("RECV TextAnswerReponseMessage"), console.Output);
        program.Finish();

        Assert.Contains("\"Text\":\"Hello there\"", console.Output);
    }

    // Each holding command shows its screen, pause and unpause show and hide PAUSE, the start prompt shows
    // PARTY_CONTINUE where holding the start button comes back as StartGameButtonPressed; the end of game returns to JOINED_GAME.
    [Fact]
    public void HoldingScreensPauseHoldToStartAndTheEndOfGame()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();
        console.Join(program);
        // Types 2, 8, 9, 1 and 4 in this order. The first assertion below checks the same order.
        console.SendAndAwait(program, Holding(2), "SCREEN LOOK_AT_TV_HOLDING");
        console.SendAndAwait(program, Holding(8, ",\"OtherPlayerIndex\":2"), "SCREEN OTHER_PHOTO_HOLDING");
        console.SendAndAwait(program, Holding(9, ",\"OtherPlayerIndex\":2"), "SCREEN OTHER_UGC_HOLDING");
        console.SendAndAwait(program, Holding(1), "SCREEN WAIT");
        console.SendAndAwait(program, Holding(4), "SCREEN GENERAL_HOLDING");
        console.SendAndAwait(program, "send {\"TypeString\":\"PauseMessage\",\"type\":1}", "PAUSE");
        // Unpausing changes no screen, so the overlay line is what is awaited.
        console.SendAndAwait(program, "send {\"TypeString\":\"PauseMessage\",\"type\":2}", "OVERLAYS");
        console.SendAndAwait(program, Command(5), "SCREEN PARTY_CONTINUE");
        // A drag of (0, 0) holds the button in place.
        program.Step("wait 1\ndrag startGameButton 0 0\n");
        Assert.True(console.WaitFor("RECV StartGameButtonPressedResponseMessage"), console.Output);
        console.SendAndAwait(program, "send {\"TypeString\":\"ClientEndOfGameMessage\",\"action\":26,\"time\":0}", "SCREEN JOINED_GAME");
        string output = program.Finish();

        Assert.Matches("SCREEN LOOK_AT_TV_HOLDING\n(.*\n)*SCREEN OTHER_PHOTO_HOLDING\n(.*\n)*SCREEN OTHER_UGC_HOLDING\n(.*\n)*SCREEN WAIT\n(.*\n)*SCREEN GENERAL_HOLDING\n", output);
        // The lookahead requires an overlay line without PAUSE right after the one with it.
        Assert.Matches("OVERLAYS [^\n]*PAUSE\nOVERLAYS (?![^\n]*PAUSE)", output);
        Assert.Matches("SCREEN PARTY_CONTINUE\n(.*\n)*SCREEN JOINED_GAME\n", output);
    }

    // A picture still missing is asked for again at the next requirements; an answer asked before the last picture
    // arrived is still given; the late picture completes the set.
    [Fact]
    public void AMissingPictureIsAskedAgainAndAnAnswerCanComeBeforeIt()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();
        console.Join(program);
        console.Send(REQUIRE_ABC);
        // a, b and c are each asked for once here.
        Assert.True(console.WaitFor("\"ResourceGUID\":\"c\""), console.Output);
        SendPictures(console, "a", "b");
        // Only c is still missing, so only c is asked again. That gives two requests for c and one
        // for a.
        console.Send(REQUIRE_ABC);
        console.SendAndAwait(program, ASK_ABC.Replace("JOKERS", "false"), "SCREEN CHOOSE_PLAYER_ANSWER");
        // button#3 is c's card, whose picture has not arrived yet.
        string output = program.Step("wait 1\nshow\nclick button#3\nwait 1\n" + FLICK);
        Assert.True(console.WaitFor("RECV AnswerIndexResponseMessage"), console.Output);
        SendPictures(console, "c");
        // The set completes only with c.
        Assert.True(console.WaitFor("RECV AllResourcesReceivedMessage"), console.Output);
        program.Finish();

        Assert.Equal(2, Count(console.Output, "\"ResourceGUID\":\"c\""));
        Assert.Equal(1, Count(console.Output, "\"ResourceGUID\":\"a\""));
        Assert.Contains("picture pictureUITexture#2: b", output);
        Assert.Contains("\"AnswerIndex\":3", console.Output);
    }
}
