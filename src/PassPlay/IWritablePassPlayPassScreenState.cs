/// <summary>
/// Adds the pass screen's flow state to the shared writable GUI screen state.
/// </summary>
public interface IWritablePassPlayPassScreenState : IWritableGuiScreenState
{
    ePassPlayPassScreenState State
    {
        get;
        set;
    }
}
