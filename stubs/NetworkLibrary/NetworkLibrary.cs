// Stand-in for NetworkLibrary (the protocol library shared by the console game and the phone): its enums and version.
// Values are numbered explicitly, 0 being the unset value that a missing JSON field reads as.
namespace NetworkLibrary
{
    public enum eAction
    {
        NotSet = 0, Idle = 1, HoldingScreen = 2, ActivityMessage = 3, MessageCollection = 4, StartGameButtonPrompt = 5,
        ContinueButton = 6, EditProfile = 7, ScenarioTransition = 8, AnswerQuestion = 9, SendAnswer = 10, TextEntry = 11,
        SendTextEntry = 12, Drawing = 13, SendDrawing = 14, TakeDrawingCanvasPhoto = 15, QuickDrawDrawing = 16,
        SendQuickDrawDrawing = 17, QuickDrawTakePhoto = 18, MimicThis = 19, SendMimicThisPhoto = 20, JokerScreen = 21,
        SendJoker = 22, UGCSelection = 23, Pause = 24, Unpause = 25, EndOfGameMessage = 26,
    }

    public enum ePartyGameConnectionStatus { NONE = 0, GOOD = 1, BAD = 2 }

    public enum eHoldingScreenType
    {
        NOT_SET = 0, BLANK = 1, LOOK_AT_TV = 2, STRING_HACKS = 3, CUSTOM_MESSAGE = 4, REJOIN = 5, QUICK_DRAW = 6,
        QUICK_DRAW_MESSAGE = 7, OTHER_PLAYER_TAKING_PHOTO = 8, OTHER_PLAYER_CHOOSING_UGC = 9,
    }

    public enum RoundType
    {
        NoType = 0, TopDrawer = 1, ThatsYou = 2, MimicThis = 3, PictureThis = 4, CanvasOpinion = 5, ThatsYouGC = 6,
        WouldYouRather = 7, BlankYou = 8, QuickDraw = 9,
    }

    public enum ePauseMessageType { NONE = 0, PAUSE = 1, UNPAUSE = 2 }

    public enum eDisconnectDisplayMessage
    {
        Default = 0, ConnectionFailed = 1, ConnectionRejected = 2, ConnectionNotAllowed = 3, GameFull = 4, OnlyOnePlayer = 5,
        VersionDisparity = 6,
    }

    public enum eUGCSelectionType { EITHER = 0, DRAWING = 1, WRITING = 2 }

    public enum AudioCodec { NotSet = 0, Speex = 1, Opus = 2 }

    // The interface version the phone speaks; the console sends its own in InterfaceVersionMessage and they must match.
    public static class Version
    {
        public const string Interface = "1.0";
    }
}
