using System.Threading.Tasks;
using Xunit;

// J4-J6: the start program and the console stand-in side by side, joined over the real link on loopback.
public class ConnectionTests
{
    private const string EDIT_PROFILE = "send {\"TypeString\":\"ClientQuizCommandMessage\",\"action\":7,\"time\":0}";
    private const string CHOOSE_CONSOLE = "wait 2\nclick choosePS4Button\nwait 2\nshow\nclick buttonTemplate(Clone)\n";

    // J4: CHOOSE_PS4 lists the stand-in, picking it joins; a typed command starts the profile flow and the phone
    // answers; when the console drops the link the phone is back on the menu with the popup.
    [Fact]
    public void PickingTheFoundConsoleJoinsItAndItsDropReturnsToTheMenu()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();

        Task<string> run = Task.Run(() => program.Run(CHOOSE_CONSOLE + "wait 14\nshow\nquit\n", "-skipIntro"));
        Assert.True(console.WaitFor("JOINED 127.0.0.1"), console.Output);
        Assert.True(console.WaitFor("SEND SessionStateMessage"), console.Output);
        Task.Delay(2000).Wait();
        console.Send(EDIT_PROFILE);
        Assert.True(console.WaitFor("RECV DeviceInfoMessage"), console.Output);
        console.Send("drop");
        string output = run.Result;

        Assert.Contains("label PS4Name: PS4 stand-in", output);
        Assert.Contains("PROFILE_ENTRY_CRUMBS", output);
        Assert.Matches("PROFILE_ENTRY_CRUMBS\n(.*\n)*SCREEN INITIAL\nOVERLAYS [^\n]*UNARY_POPUP", output);
        Assert.Contains("label messageLabel: Disconnected", output);
    }

    // J4, J21: -ip ADDR -connectAutomatically joins at start; a console that refuses (game full) shows its popup.
    [Fact]
    public void ARefusedJoinFromTheStartCommandShowsTheGameFullPopup()
    {
        using ConsoleProgram console = new ConsoleProgram("--refuse", "full");
        using StartProgram program = new StartProgram();

        string output = program.Run("wait 6\nshow\nquit\n", "-skipIntro", "-ip", "127.0.0.1", "-connectAutomatically");

        Assert.Contains("refused: NoFreeSlots", console.Output);
        Assert.Contains("UNARY_POPUP", output);
        Assert.Contains("label messageLabel: Game Full", output);
    }

    // J6: a console that goes quiet: the heartbeat runs out and the phone shows DISCONNECTED_POPUP on the menu.
    [Fact]
    public void AQuietConsoleEndsInTheDisconnectedPopup()
    {
        using ConsoleProgram console = new ConsoleProgram();
        using StartProgram program = new StartProgram();

        Task<string> run = Task.Run(() => program.Run(CHOOSE_CONSOLE + "wait 28\nquit\n", "-skipIntro"));
        Assert.True(console.WaitFor("SEND SessionStateMessage"), console.Output);
        Task.Delay(2000).Wait();
        console.Send("drop silent");
        string output = run.Result;

        Assert.Matches("SCREEN INITIAL\nOVERLAYS [^\n]*DISCONNECTED_POPUP", output);
    }

    // J5: CONNECTION_HELP and WIFI_DIRECT open from the options and close with back.
    [Fact]
    public void ConnectionHelpAndWifiDirectOpenAndClose()
    {
        using StartProgram program = new StartProgram();

        string output = program.Run("wait 2\nclick cogButton\nwait 1\nclick connectionHelpButton\nwait 1\nclick wifiDirectButton\nwait 1\nback\nwait 1\nquit\n", "-skipIntro");

        Assert.Contains("SCREEN CONNECTION_HELP\nOVERLAYS OPTIONS(TOP_BAR_ONLY) NAVIGATION_BAR\nSCREEN WIFI_DIRECT\nSCREEN INITIAL\n", output);
    }
}
