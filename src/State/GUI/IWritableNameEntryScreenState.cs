/// <summary>
/// Name entry screen state: the name typed and whether the disconnect dialog is shown.
/// </summary>
public interface IWritableNameEntryScreenState : IWritableGuiScreenState
{
    string Name { get; set; }
    bool ShowDisconnectDialog { get; set; }
}
