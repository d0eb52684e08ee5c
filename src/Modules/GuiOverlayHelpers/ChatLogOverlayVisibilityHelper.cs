/// <summary>
/// Decides chat log visibility from party game state alone; the screen type and configuration are
/// not consulted.
/// </summary>
public static class ChatLogOverlayVisibilityHelper
{
	public static eGuiScreenOverlaySupportType IsChatLogOverlaySupportedByScreen(eGuiScreenType zScreenType, GuiScreenInitialConfiguration zInitialConfiguration)
	{
		// Outside an online party game the chat log is not supported. Inside one it is forced to
		// appear unless the game-state check rejects it.
		bool flag = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInOnlinePartyGame();
		if (!flag)
		{
			return eGuiScreenOverlaySupportType.NOT_SUPPORTED;
		}
		bool flag2 = CheckGameStateCompatibility();
		if (flag2)
		{
			return eGuiScreenOverlaySupportType.FORCE_APPEAR;
		}
		return eGuiScreenOverlaySupportType.NOT_SUPPORTED;
	}

	/// <summary>
	/// Returns false only when not in a party game or when the game has ended. Every other state,
	/// listed or not, returns true.
	/// </summary>
	private static bool CheckGameStateCompatibility()
	{
		if (!SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame())
		{
			return false;
		}
		switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.GameState)
		{
		case PartyGameState.ePartyGameState.GAME_ENDED:
			return false;
		case PartyGameState.ePartyGameState.GAME_START_PROFILE_CREATION:
		case PartyGameState.ePartyGameState.GAME_START_PROFILE_CONFIRMED:
		case PartyGameState.ePartyGameState.GAME_SHOW_START_BUTTON:
		case PartyGameState.ePartyGameState.GAME_STARTED_WAIT_FOR_PROFILE:
			return true;
		default:
			return true;
		}
	}
}
