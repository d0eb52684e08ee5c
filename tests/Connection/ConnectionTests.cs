using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// The start program and the console stand-in side by side, joined over the real link on loopback.
public class ConnectionTests
{
    private const string EDIT_PROFILE = "send {\"TypeString\":\"ClientQuizCommandMessage\",\"action\":7,\"time\":0}";
    /// <summary>
    /// Unlike ConsoleProgram.CHOOSE, this has a "show" before the click, so the found console's
    /// list (label PS4Name) is printed before joining.
    /// </summary>
    private const string CHOOSE_CONSOLE = "wait 2\nclick choosePS4Button\nwait 2\nshow\nclick buttonTemplate(Clone)\n";

    // CHOOSE_PS4 lists the stand-in, picking it joins; a typed command starts the profile flow and the phone
    // answers; when the console drops the link the phone is back on the menu with the popup.
    [Fact]
    public void PickingTheFoundConsoleJoinsItAndItsDropReturnsToTheMenu()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();

        console.Join(program, CHOOSE_CONSOLE);
        // SendAndAwait only counts phone lines printed after the send, so earlier output can't
        // satisfy the wait.
        console.SendAndAwait(program, EDIT_PROFILE, "PROFILE_ENTRY_CRUMBS");
        Assert.True(console.WaitFor("RECV DeviceInfoMessage"), console.Output);
        console.SendAndAwait(program, "drop", "UNARY_POPUP");
        // The wait lets the menu settle, and "show" prints the labels checked below (PS4Name,
        // messageLabel).
        program.Step("wait 1\nshow\n");
        string output = program.Finish();

        Assert.Contains("label PS4Name: PS4 stand-in", output);
        Assert.Contains("PROFILE_ENTRY_CRUMBS", output);
        // Order matters: the profile screen comes first, then the menu, and the popup is on the
        // overlay line right after it.
        Assert.Matches("PROFILE_ENTRY_CRUMBS\n(.*\n)*SCREEN INITIAL\nOVERLAYS [^\n]*UNARY_POPUP", output);
        Assert.Contains("label messageLabel: Disconnected", output);
    }

    // -ip ADDR -connectAutomatically joins at start; a console that refuses the join shows the popup of its
    // reason; a console of another interface version, picked on CHOOSE_PS4, shows the version popup.
    [Theory]
    [InlineData("--refuse", "full", "Game Full")]
    [InlineData("--refuse", "one", "One Player Only")]
    [InlineData("--refuse", "notallowed", "Cannot Join")]
    [InlineData("--version", "0.9", "Update Needed")]
    public void ARefusedOrMismatchedJoinShowsItsPopup(string zOption, string zValue, string zMessage)
    {
        using ConsoleProgram console = new ConsoleProgram(zOption, zValue);
        using StartProgram program = new StartProgram();

        // The refusal cases join through -ip at start, so nothing needs typing. The version case
        // has to pick the console on CHOOSE_PS4.
        program.Start(zOption == "--refuse" ? new[] { "-skipIntro", "-ip", "127.0.0.1", "-connectAutomatically" } : new[] { "-skipIntro" });
        program.Send(zOption == "--refuse" ? "" : CHOOSE_CONSOLE);
        Assert.True(program.WaitFor("UNARY_POPUP"), program.Output);
        program.Step("wait 1\nshow\n");
        string output = program.Finish();

        Assert.Contains(zOption == "--refuse" ? "refused: " : "SEND InterfaceVersionMessage {\"InterfaceVersion\":\"0.9\"", console.Output);
        Assert.Matches("OVERLAYS [^\n]*UNARY_POPUP", output);
        Assert.Contains("label messageLabel: " + zMessage, output);
    }

    // A console that goes quiet: the connection status goes bad (PARTY_GAME_CONNECTION_STATUS), then the heartbeat
    // runs out and the phone shows DISCONNECTED_POPUP on the menu.
    [Fact]
    public void AQuietConsoleShowsTheBadConnectionThenTheDisconnectedPopup()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();

        console.Join(program, CHOOSE_CONSOLE);
        // "drop silent" stops the console answering without telling the phone. The wait covers the
        // bad-status overlay and then the heartbeat running out.
        console.SendAndAwait(program, "drop silent", "DISCONNECTED_POPUP");
        string output = program.Finish();

        // The bad-connection overlay must show before the menu, and the popup must sit on the
        // menu's overlay line.
        Assert.Matches("OVERLAYS [^\n]*PARTY_GAME_CONNECTION_STATUS\n(.*\n)*SCREEN INITIAL\nOVERLAYS [^\n]*DISCONNECTED_POPUP", output);
    }

    // The menu's console button (it shows the search) finds the one console and joins it while the menu and
    // its discovery are still showing.
    [Fact]
    public void TheMenusConsoleButtonJoinsTheOneConsoleFound()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();

        console.Join(program, "wait 3\nclick consoleConnectButton\n");
        string output = program.Finish();

        Assert.Contains("JOINED 127.0.0.1", console.Output);
        Assert.Matches("SCREEN INITIAL\n(.*\n)*SCREEN JOINED_GAME\n", output);
    }

    // Leaving a game from the options tells the console, which lets the player go.
    [Fact]
    public void LeavingAGameTellsTheConsole()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();

        console.Join(program, CHOOSE_CONSOLE);
        program.Step("wait 2\nclick cogButton\nwait 1\nclick disconnectButton\nwait 1\nclick confirmButton\n");
        // Wait for the console to let the player go before Finish ends the phone; otherwise the
        // goodbye may not arrive.
        Assert.True(console.WaitFor("LEFT player 1"), console.Output);
        string output = program.Finish();

        Assert.Contains("RECV ClientDisconnectMessage", console.Output);
        Assert.Contains("LEFT player 1", console.Output);
        Assert.Matches("SCREEN JOINED_GAME\n(.*\n)*SCREEN INITIAL\n", output);
    }

    // The back key on CHOOSE_PS4 before any join asks to leave while no link is open; that goodbye doesn't
    // reach the next link, and the later join holds.
    [Fact]
    public void LeavingWithNoLinkOpenDoesNotEndTheNextJoin()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();

        // The back key is pressed on CHOOSE_PS4 before any link exists; the normal pick follows.
        console.Join(program, "wait 2\nclick choosePS4Button\nwait 1\nback\n" + CHOOSE_CONSOLE);
        // Gives a stray goodbye time to reach the console and end the join, so its absence means
        // something.
        program.Step("wait 4\n");
        string output = program.Finish();

        Assert.DoesNotContain("ClientDisconnectMessage", console.Output);
        // [^1] takes the last SCREEN line: the phone must still be in the game at the end.
        Assert.Equal("JOINED_GAME", Regex.Matches(output, "SCREEN (\\w+)")[^1].Groups[1].Value);
    }

    // After the console drops the link, the phone picks it again on CHOOSE_PS4 and joins a second time.
    [Fact]
    public void ThePhoneRejoinsTheConsoleAfterItDroppedTheLink()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();

        console.Join(program, CHOOSE_CONSOLE);
        console.SendAndAwait(program, "drop", "UNARY_POPUP");
        // Lines printed up to the drop, so the wait below can't match the first join's SCREEN
        // JOINED_GAME.
        int dropped = program.LineCount;
        program.Step("wait 1\nclick dismissButton\nwait 1\n" + CHOOSE_CONSOLE);
        // The second join is counted as a new player (player 2).
        Assert.True(console.WaitFor(": player 2, slot 1"), console.Output);
        Assert.True(program.WaitFor("SCREEN JOINED_GAME", zFrom: dropped), program.Output);
        string output = program.Finish();

        Assert.Contains("JOINED 127.0.0.1 (join data", console.Output);
        Assert.Contains(": player 2, slot 1", console.Output);
        Assert.Matches("SCREEN JOINED_GAME\n(.*\n)*OVERLAYS [^\n]*UNARY_POPUP\n(.*\n)*SCREEN CHOOSE_PS4\n(.*\n)*SCREEN JOINED_GAME\n", output);
    }

    // MANUAL_IP_ENTRY refuses an empty and a malformed address (the screen stays, nothing is sent) and connects to a
    // typed one. The field keeps the focus after typing, as a phone's open keyboard does: the first tap beside it only
    // takes the focus away (GuiInputFieldView blocks other elements while selected), the second presses the button.
    [Fact]
    public void ManualIpEntryRefusesABadAddressAndJoinsATypedOne()
    {
        // Two clicks: the first only takes the focus off the input field; the second presses the
        // button.
        const string CONNECT = "wait 2\nclick connectButton\nwait 1\nclick connectButton\nwait 1\n";
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();

        // Three addresses in turn: empty, malformed (three parts, 300), then valid. The "show"
        // after the malformed one prints the field.
        console.Join(program, "wait 2\nclick cogButton\nwait 1\nclick connectionHelpButton\nwait 1\nclick enterIPAddressButton\nwait 1\n"
            + "type ipInputField \n" + CONNECT + "type ipInputField 300.1.2\n" + CONNECT + "show\n"
            + "type ipInputField 127.0.0.1\n" + CONNECT);
        string output = program.Finish();

        // Where the malformed address was printed. The last screen before it must still be
        // MANUAL_IP_ENTRY, which proves that address was refused.
        int shown = output.IndexOf("input ipInputField: 300.1.2", StringComparison.Ordinal);
        Assert.True(shown > 0, output);
        Assert.Equal("MANUAL_IP_ENTRY", Regex.Matches(output.Substring(0, shown), "SCREEN (\\w+)")[^1].Groups[1].Value);
        Assert.Matches("SCREEN MANUAL_IP_ENTRY\n(.*\n)*SCREEN INITIAL\n(.*\n)*SCREEN JOINED_GAME\n", output);
        // Exactly one join: the two refused addresses sent nothing.
        Assert.Single(Regex.Matches(console.Output, "JOINED 127.0.0.1"));
    }

    // On a phone (Android) the Wi-Fi plug-in decides: with the Wi-Fi off, connecting shows CONNECTION_WARNING; in a
    // game, a change of network shows WIFI_CONNECTIVITY for a while.
    [Fact]
    public void TheWifiOverlaysFollowThePhonesWifi()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();
        // A unique file per run, so parallel runs don't read each other's network name.
        string wifi = Path.Combine(Path.GetTempPath(), "wifi-" + Guid.NewGuid().ToString("N"));
        program.Settings["UNITY_PLATFORM"] = "Android";
        program.Settings["WIFI_NETWORK_FILE"] = wifi;

        // Run before the file exists; the test expects this to read as the Wi-Fi off.
        string off = program.Run("wait 2\nclick consoleConnectButton\nwait 3\nquit\n", "-skipIntro");
        File.WriteAllText(wifi, "Home");
        console.Join(program, CHOOSE_CONSOLE);
        // A different network name while joined counts as a change of network.
        File.WriteAllText(wifi, "Other");
        Assert.True(program.WaitFor("WIFI_CONNECTIVITY"), program.Output);
        // Waits for the next overlay line after WIFI_CONNECTIVITY. The pattern below requires it
        // to be without WIFI.
        Assert.True(program.WaitFor("OVERLAYS", zFrom: program.LineCount), program.Output);
        string output = program.Finish();
        File.Delete(wifi);

        Assert.Matches("OVERLAYS [^\n]*CONNECTION_WARNING", off);
        Assert.Matches("SCREEN JOINED_GAME\n(.*\n)*OVERLAYS [^\n]*WIFI_CONNECTIVITY\n(.*\n)*OVERLAYS (?![^\n]*WIFI)", output);
    }

    // CONNECTION_HELP and WIFI_DIRECT open from the options and close with back.
    [Fact]
    public void ConnectionHelpAndWifiDirectOpenAndClose()
    {
        using StartProgram program = new StartProgram();

        string output = program.Run("wait 2\nclick cogButton\nwait 1\nclick connectionHelpButton\nwait 1\nclick wifiDirectButton\nwait 1\nback\nwait 1\nquit\n", "-skipIntro");

        // The exact order: help with the options top bar, then Wi-Fi Direct, then back to the
        // menu.
        Assert.Contains("SCREEN CONNECTION_HELP\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\nSCREEN WIFI_DIRECT\nSCREEN INITIAL\n", output);
    }
}
