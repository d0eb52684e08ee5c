using Xunit;

// J1: the app starts on STARTUP (the intro slides on a first run).
public class StartTests
{
    [Fact]
    public void TheAppStartsOnTheStartupScreen()
    {
        using StartProgram program = new StartProgram();

        string output = program.Run("wait 2\nquit\n");

        Assert.Contains("SCREEN STARTUP", output);
    }
}
