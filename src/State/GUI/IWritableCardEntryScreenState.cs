/// <summary>
/// Card entry screen state: the id of the chosen card and whether the disconnect dialog is shown.
/// </summary>
public interface IWritableCardEntryScreenState : IWritableGuiScreenState
{
    string ChosenCardId { get; set; }
    bool ShowDisconnectDialog { get; set; }
}
