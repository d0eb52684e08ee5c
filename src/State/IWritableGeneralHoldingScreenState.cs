/// <summary>
/// Holding screen state with a message string to show.
/// </summary>
public interface IWritableGeneralHoldingScreenState : IWritableGuiScreenState
{
    string Message { get; set; }
}
