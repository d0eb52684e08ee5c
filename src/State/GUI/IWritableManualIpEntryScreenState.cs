/// <summary>
/// Manual IP entry screen state, holding the IP as a string.
/// </summary>
public interface IWritableManualIpEntryScreenState : IWritableGuiScreenState
{
    string Ip { get; set; }
}
