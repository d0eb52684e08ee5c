/// <summary>
/// Kind of encoded player content; NotSet is the zero default.
/// </summary>
public enum eContentImageType
{
    NotSet = 0,
    EncodedPlayerPortrait = 1,
    EncodedPlayerDrawing = 2,
    EncodedPlayerAudioMessage = 3,
}
