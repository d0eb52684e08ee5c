/// <summary>
/// Purpose the text entry screen was opened for; NONE is zero.
/// </summary>
public enum eTextEntryScreenIntent
{
    NONE = 0,
    CHALLENGE_QUESTION = 1,
    PARTY_GAME_TEXT_ENTRY = 2,
    TEXT_ENTRY_TEST = 3,
}
