/// <summary>
/// Writable GUI screen state for the Pass and Play Take Photo screen.
/// </summary>
public interface IWritablePassPlayTakePhotoScreenState : IWritableGuiScreenState
{
    ePassPlayTakePhotoScreenFlowState FlowState
    {
        get;
        set;
    }
}
