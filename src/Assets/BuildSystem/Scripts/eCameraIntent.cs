/// <summary>
/// What the camera serves: party holding, party activity, UGC, pass play.
/// </summary>
public enum eCameraIntent
{
    NONE = 0,
    PARTY_HOLDING = 1,
    PARTY_GAME_ACTIVITY = 2,
    UGC = 3,
    PASS_PLAY = 4,
}
