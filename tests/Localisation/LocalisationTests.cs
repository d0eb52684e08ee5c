using Xunit;

// The labels that `show` lists come from the strings data of the chosen language: the phone's language (read
// through the device-info plug-in, on Android) or the -localisation argument (DebugSetLocalisationRequest).
public class LocalisationTests
{
    private const string PASS_PLAY = "wait 3\nclick passPlayGameButton\nwait 2\nshow\nquit\n";

    [Fact]
    public void ThePhonesLanguageAndTheLocalisationArgumentChooseTheLabelsLanguage()
    {
        using StartProgram program = new StartProgram();
        // Android makes the language come from the phone. Both runs keep French as the system
        // language.
        program.Settings["UNITY_PLATFORM"] = "Android";
        program.Settings["UNITY_SYSTEM_LANGUAGE"] = "French";

        string french = program.Run(PASS_PLAY, "-skipIntro");
        // German labels here, with the phone still set to French, show that the argument wins over
        // the phone's language.
        string german = program.Run(PASS_PLAY, "-skipIntro", "-localisation", "de_DE");

        Assert.Contains(": [fr] Start\n", french);
        Assert.Contains(": [de] Start\n", german);
    }
}
