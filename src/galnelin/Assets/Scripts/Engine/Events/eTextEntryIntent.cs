/// <summary>
/// Purpose of a text entry: UGC is 0 and PARTY_GAME is 1.
/// </summary>
public enum eTextEntryIntent
{
    UGC = 0,
    PARTY_GAME = 1,
}
