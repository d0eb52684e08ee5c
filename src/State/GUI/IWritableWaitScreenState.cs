/// <summary>
/// Wait screen state, holding the kind of wait being shown.
/// </summary>
public interface IWritableWaitScreenState : IWritableGuiScreenState
{
    eWaitScreenType WaitType { get; set; }
}
