/*
 * Shows either the continue button or the hold-to-start button, chosen by the current screen mode
 * read from the global GUI state before the first refresh. In start-button mode, each refresh
 * passes the state's fill proportion to the start button view.
 */
using UnityEngine;

public class PartyContinueScreenView : GuiTransitioningScreenView<PartyContinueScreenState>
{
	[SerializeField]
	private GameObject startButtonOwner;

	[SerializeField]
	private StartGameButtonView startGameButtonView;

	[SerializeField]
	private GameObject continueButtonOwner;

	public override eGuiScreenType ScreenType
	{
		get
		{
			return eGuiScreenType.PARTY_CONTINUE;
		}
	}

	public override void BeforeFirstRefresh()
	{
		base.BeforeFirstRefresh();
		PartyContinueScreenState partyContinueScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as PartyContinueScreenState;
		bool flag = partyContinueScreenState.ScreenMode == ePartyContinueScreenMode.SHOWING_START_BUTTON;
		continueButtonOwner.EnsureActive(!flag);
		startButtonOwner.EnsureActive(flag);
		startGameButtonView.BeforeFirstRefresh();
	}

	public override void RefreshView(PartyContinueScreenState zScreenState)
	{
		bool flag = zScreenState.ScreenMode == ePartyContinueScreenMode.SHOWING_START_BUTTON;
		// Skipped while transitioning out, so the fill and its effects stop updating during the
		// exit.
		if (flag && zScreenState.TransitionPhase != eTransitionPhase.TRANSITIONING_OUT)
		{
			startGameButtonView.RefreshView(zScreenState.StartButtonFillProportion);
		}
		base.RefreshView(zScreenState);
	}
}
