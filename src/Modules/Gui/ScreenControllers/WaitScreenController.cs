/// <summary>
/// Sets the wait screen's WaitType on the current screen's writable state, after checking that the
/// state was found.
/// </summary>
public class WaitScreenController : GuiScreenController
{
	public void ChangeWaitScreenType(eWaitScreenType zNewWaitType)
	{
		IWritableWaitScreenState writableWaitScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableWaitScreenState>();
		Dbg.Assert(writableWaitScreenState != null);
		writableWaitScreenState.WaitType = zNewWaitType;
	}
}
