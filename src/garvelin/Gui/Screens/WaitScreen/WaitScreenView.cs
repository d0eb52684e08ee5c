/// <summary>
/// Wait screen view: on its first refresh it takes the wait type from the current screen state,
/// which must be a WaitScreenState for the cast to succeed, and passes that type to visual setup;
/// later refreshes defer to the base transitioning view.
/// </summary>
public class WaitScreenView : GuiTransitioningScreenView<WaitScreenState>
{
	public override eGuiScreenType ScreenType
	{
		get
		{
			return eGuiScreenType.WAIT;
		}
	}

	public override void BeforeFirstRefresh()
	{
		base.BeforeFirstRefresh();
		WaitScreenState waitScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as WaitScreenState;
		SetUpVisuals(waitScreenState.WaitType);
	}

	public override void RefreshView(WaitScreenState zState)
	{
		base.RefreshView(zState);
	}

	private void SetUpVisuals(eWaitScreenType zWaitType)
	{
		switch (zWaitType)
		{
		case eWaitScreenType.BLANK:
			break;
		default:
			break;
		}
	}
}
