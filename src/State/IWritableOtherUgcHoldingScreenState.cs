/// <summary>
/// Holding screen state for another player's UGC, holding a message string.
/// </summary>
public interface IWritableOtherUgcHoldingScreenState : IWritableGuiScreenState
{
    string Message { get; set; }
}
