/// <summary>
/// Holding screen state for another player's photo, holding that player's name.
/// </summary>
public interface IWritableOtherPhotoHoldingScreenState : IWritableGuiScreenState
{
    string PlayerName { get; set; }
}
