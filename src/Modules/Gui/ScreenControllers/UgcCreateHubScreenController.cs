/// <summary>
/// Records which creation was picked on the UGC create hub by storing the given id as
/// ChosenIndividualViewChallengeId on the current screen's writable state.
/// </summary>
public class UgcCreateHubScreenController : GuiScreenController
{
	public void SetChosenCreationId(string zCreationId)
	{
		IWritableUgcCreateHubScreenState iWritableUgcCreateHubScreenState = ObtainScreenState();
		iWritableUgcCreateHubScreenState.ChosenIndividualViewChallengeId = zCreationId;
	}

	private IWritableUgcCreateHubScreenState ObtainScreenState()
	{
		return SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableUgcCreateHubScreenState>();
	}
}
