/// <summary>
/// Direct command for editing profile creation. SkipProfileEntry is false whenever the constructor
/// is called without an argument.
/// </summary>
public class EditProfileCreationDirectCommandEventArgs : DirectCommandEventArgs
{
    public EditProfileCreationDirectCommandEventArgs(bool zSkipProfileEntry = false)
    {
        SkipProfileEntry = zSkipProfileEntry;
    }

    public bool SkipProfileEntry { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}
