/*
 * Turns the process command line into a list of Request objects. ParseCommandLineArguments walks
 * the arguments with one shared index, which GetRequest advances by one step for a skipped or
 * single-pattern token and by two for a double-pattern flag plus its value. Flags are matched
 * exactly, case included, against argList, and the matching entry's pattern decides which builder
 * runs. Unknown tokens and rejected values yield null and are dropped. Requests come out in
 * command-line order, and a repeated flag gives a repeated request.
 */
using System.Collections.Generic;

public static class CommandLineArgumentsHelper
{
    /// <summary>
    /// One table entry: the flag text, whether it takes a following value (pattern), and which
    /// request to build (type).
    /// </summary>
    public class CmdArg
    {
        public eCmdArgPattern pattern;

        public eCmdArgType type;

        public string arg;

        public CmdArg(eCmdArgPattern zp, eCmdArgType zt, string za)
        {
            pattern = zp;
            type = zt;
            arg = za;
        }
    }

    public enum eCmdArgPattern
    {
        NONE,
        SINGLE,
        DOUBLE
    }

    public enum eCmdArgType
    {
        NONE,
        DUMMY_PORTRAIT,
        SKIP_PROFILE,
        SKIP_INTRO,
        CONNECT_AUTOMATICALLY,
        IP_ADDRESS,
        UGC_SCENARIO,
        UGC_TYPE,
        LOCALISATION
    }

    /// <summary>
    /// eCmdArgType.NONE has no entry here, so no command-line token can reach the builders with it.
    /// </summary>
    private static List<CmdArg> argList = new List<CmdArg>
    {
        new CmdArg(eCmdArgPattern.SINGLE, eCmdArgType.SKIP_PROFILE, "-skipProfile"),
        new CmdArg(eCmdArgPattern.SINGLE, eCmdArgType.SKIP_INTRO, "-skipIntro"),
        new CmdArg(eCmdArgPattern.SINGLE, eCmdArgType.CONNECT_AUTOMATICALLY, "-connectAutomatically"),
        new CmdArg(eCmdArgPattern.DOUBLE, eCmdArgType.IP_ADDRESS, "-ip"),
        new CmdArg(eCmdArgPattern.DOUBLE, eCmdArgType.DUMMY_PORTRAIT, "-dummyPortrait"),
        new CmdArg(eCmdArgPattern.DOUBLE, eCmdArgType.UGC_SCENARIO, "-ugcScenario"),
        new CmdArg(eCmdArgPattern.DOUBLE, eCmdArgType.UGC_TYPE, "-ugcType"),
        new CmdArg(eCmdArgPattern.DOUBLE, eCmdArgType.LOCALISATION, "-localisation")
    };

    public static List<Request> ParseCommandLineArguments()
    {
        List<Request> list = new List<Request>();
        List<string> args = new List<string>(System.Environment.GetCommandLineArgs());
        int currentIndex = 0;
        while (currentIndex < args.Count)
        {
            Request request = GetRequest(args, ref currentIndex);
            if (request != null)
            {
                list.Add(request);
            }
        }
        return list;
    }

    /// <summary>
    /// Consumes args[currentIndex] and, for a double-pattern flag, also the next element as its
    /// value, leaving the caller's index past both.
    /// </summary>
    private static Request GetRequest(List<string> args, ref int currentIndex)
    {
        string text = args[currentIndex];
        currentIndex++;
        if (IsExecutable(text))
        {
            return null;
        }

        if (IsSingleArg(text))
        {
            return BuildSingleArgRequest(text);
        }

        if (IsDoubleArg(text))
        {
            string zArg = args[currentIndex];
            currentIndex++;
            return BuildDoubleArgRequest(text, zArg);
        }

        return null;
    }

    /// <summary>
    /// Any argument containing ".exe" anywhere in it is ignored, not only the program path.
    /// </summary>
    private static bool IsExecutable(string zArg)
    {
        if (zArg.Contains(".exe"))
        {
            return true;
        }

        return false;
    }

    private static bool IsSingleArg(string zArg)
    {
        CmdArg cmdArg = argList.Find((CmdArg p) => p.arg == zArg);
        if (cmdArg == null)
        {
            return false;
        }

        if (cmdArg.pattern != eCmdArgPattern.SINGLE)
        {
            return false;
        }

        return true;
    }

    private static bool IsDoubleArg(string zArg)
    {
        CmdArg cmdArg = argList.Find((CmdArg p) => p.arg == zArg);
        if (cmdArg == null)
        {
            return false;
        }

        if (cmdArg.pattern != eCmdArgPattern.DOUBLE)
        {
            return false;
        }

        return true;
    }

    private static Request BuildSingleArgRequest(string zArg)
    {
        CmdArg cmdArg = argList.Find((CmdArg p) => p.arg == zArg);
        switch (cmdArg.type)
        {
            case eCmdArgType.SKIP_PROFILE:
                {
                    // The request is issued only while SkipProfileInput is false; if it is already
                    // set, the flag yields null.
                    PartyGameState partyGameState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState;
                    if (!partyGameState.SkipProfileInput)
                    {
                        return new PartyGameToggleSkipProfileRequest();
                    }

                    return null;
                }
            case eCmdArgType.SKIP_INTRO:
                return new GuiCloseOverlayRequest(eGuiOverlayType.INTRO_SLIDES);
            case eCmdArgType.CONNECT_AUTOMATICALLY:
                return new ConsoleConnectivityActionRequest(ConsoleConnectivityActionRequest.eType.CONNECT,
                    DebugConsoleConnectionState.eStartedConnection.MANUAL_IP_ENTRY);
            default:
                return null;
        }
    }

    private static Request BuildDoubleArgRequest(string zArg, string zArg2)
    {
        CmdArg cmdArg = argList.Find((CmdArg p) => p.arg == zArg);
        switch (cmdArg.type)
        {
            case eCmdArgType.IP_ADDRESS:
                {
                    // The loopback address bypasses IPUtil validation and is always accepted. Any
                    // other value that fails validation drops the flag entirely.
                    if (zArg2 != "127.0.0.1")
                    {
                        if (!IPUtil.IsIPAddressValid(zArg2))
                        {
                            return null;
                        }
                    }

                    return new ConsoleConnectivitySendInformationStringRequest(
                        ConsoleConnectivitySendInformationStringRequest.eType.IP_ADDRESS, zArg2);
                }
            case eCmdArgType.DUMMY_PORTRAIT:
                {
                    int result3 = -1;
                    // int.TryParse writes 0 on failure, so the -1 start value is overwritten and
                    // "-dummyPortrait abc" sends index 0. The two UGC cases below behave the same
                    // way.
                    int.TryParse(zArg2, out result3);
                    return new PartyGameSetSkipProfileSelfieIndexRequest(result3);
                }
            case eCmdArgType.UGC_SCENARIO:
                {
                    int result = -1;
                    int.TryParse(zArg2, out result);
                    // The cast does not check that the number names a defined member, so
                    // "-ugcScenario 99" still builds a request carrying 99.
                    Scenario.eScenarioType zType = (Scenario.eScenarioType)result;
                    return new DebugUgcScenarioRequest(zType);
                }
            case eCmdArgType.UGC_TYPE:
                {
                    int result2 = -1;
                    int.TryParse(zArg2, out result2);
                    eUgcChallengeType zType2 = (eUgcChallengeType)result2;
                    return new DebugUgcTypeRequest(zType2);
                }
            case eCmdArgType.LOCALISATION:
                // The value is passed on exactly as typed.
                return new DebugSetLocalisationRequest(zArg2);
            default:
                return null;
        }
    }

    private static int RequestCompare(Request a, Request b)
    {
        if (a is ConsoleConnectivitySendInformationStringRequest)
        {
            return -1;
        }

        if (b is ConsoleConnectivityActionRequest)
        {
            return 1;
        }

        return 0;
    }
}
