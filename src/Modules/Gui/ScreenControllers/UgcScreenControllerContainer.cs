/// <summary>
/// Groups UGC screen controllers and sets fields on the UGC challenge screen state. The create-hub
/// controller is built once in the constructor and exposed read-only. The two setters cast the
/// current screen directly instead of calling GetWritableCurrentScreenState.
/// </summary>
public class UgcScreenControllerContainer : GuiScreenController
{
	private UgcCreateHubScreenController createHubScreenController;

	public UgcCreateHubScreenController CreateHubScreenController
	{
		get
		{
			return createHubScreenController;
		}
	}

	public UgcScreenControllerContainer()
	{
		createHubScreenController = new UgcCreateHubScreenController();
	}

	public void SetChallengeScreenShowingInfo(bool zShowInfo)
	{
		// Precondition: the current screen must be a UGCChallengeScreenState, since the as-cast
		// gives null otherwise.
		global::UGCChallengeScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as global::UGCChallengeScreenState;
		IWritableUGCChallengeScreenState writableUGCChallengeScreenState = state;
		writableUGCChallengeScreenState.ShowInfo = zShowInfo;
	}

	public void SetCompletedUgcId(string zChallengeId)
	{
		global::UGCChallengeScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as global::UGCChallengeScreenState;
		IWritableUGCChallengeScreenState writableUGCChallengeScreenState = state;
		writableUGCChallengeScreenState.CompletedUgcId = zChallengeId;
	}
}
