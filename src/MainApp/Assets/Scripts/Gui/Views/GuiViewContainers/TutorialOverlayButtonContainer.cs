/*
 * Drives the tutorial info button each refresh in one of three states. In HIDDEN both objects are
 * off, in DISABLED a placeholder object replaces the button, and in DEFAULT the live button shows.
 * On each change of tutorial mode it restarts the optional interactivity delay sequence. The info
 * and Android back buttons are told whether the tutorial is OPEN.
 */
using UnityEngine;

public class TutorialOverlayButtonContainer : GuiInteractiveElementViewContainer
{
	private enum eButtonVisualState
	{
		DEFAULT,
		DISABLED,
		HIDDEN
	}

	[SerializeField]
	private ButtonInteractionToggleView infoButton;
	[SerializeField]
	private AndroidBackButtonView androidBackButton;

	[SerializeField]
	private GameObject disabledInfoButton;

	[SerializeField]
	public Sequence interactivityDelaySequence;

    private eButtonVisualState visualState;
    /// <summary>
    /// Starts as CLOSED and is not reset in BeforeFirstRefresh, so the first refresh with any other
    /// mode restarts the delay sequence.
    /// </summary>
    private eTutorialVisualMode visualMode = eTutorialVisualMode.CLOSED;

    public void BeforeFirstRefresh()
    {
		this.infoButton.BeforeFirstRefresh();

		this.disabledInfoButton.EnsureActive(false);
		this.infoButton.gameObject.EnsureActive(false);

        this.visualState = eButtonVisualState.HIDDEN;
    }

    public void RefreshView(eTutorialVisualMode zMode, eTutorialType zType, bool zAutoOpened)
    {
        // Hiding takes priority over disabling. CHAT_BAR tutorials never show either button
        // object, whatever the mode.
        if (ShouldHideButton(zType))
        {
            this.disabledInfoButton.EnsureActive(false);
            this.infoButton.gameObject.EnsureActive(false);

            this.visualState = eButtonVisualState.HIDDEN;
        }
        else if (ShouldBeDisabled(zType, zMode, zAutoOpened))
        {
			this.disabledInfoButton.EnsureActive(true);
			this.infoButton.gameObject.EnsureActive(false);

            this.visualState = eButtonVisualState.DISABLED;
        }
        else
        {
			this.disabledInfoButton.EnsureActive(false);
			this.infoButton.gameObject.EnsureActive(true);

            this.visualState = eButtonVisualState.DEFAULT;
        }

        // Compares against the previous refresh's mode, so the delay sequence restarts only on a
        // transition and not every frame.
        if (this.visualMode != zMode)
        {
			ChangeVisibility();

            this.visualMode = zMode;
        }

		this.infoButton.RefreshView(this.visualMode == eTutorialVisualMode.OPEN);
		this.androidBackButton.RefreshView(this.visualMode == eTutorialVisualMode.OPEN);

		// The delay sequence is optional; when it is unassigned, changes of mode start nothing.
		if(this.interactivityDelaySequence != null)
		{
			this.interactivityDelaySequence.Advance(Time.deltaTime);
		}
    }

	private void ChangeVisibility()
	{
		if(this.interactivityDelaySequence != null)
		{
			this.interactivityDelaySequence.Begin();
		}
	}

    private bool ShouldBeDisabled(eTutorialType zType, eTutorialVisualMode zMode, bool zAutoOpened)
    {
		TransitioningGuiScreenState transitioningScreen = StateManager.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
		if(transitioningScreen.TransitionPhase == eTransitionPhase.TRANSITIONING_OUT)
		{
			return true;
		}

        // An automatically opened tutorial shows the disabled placeholder while OPEN; a manually
        // opened one shows the live button.
        if (zMode == eTutorialVisualMode.OPEN && zAutoOpened)
        {
            return true;
        }

        // visualState still holds the previous refresh's result, so DISABLED carries over into
        // CLOSING. For example, auto-opened OPEN gives DISABLED, and the following CLOSING stays
        // DISABLED instead of switching to DEFAULT.
        if(this.visualState == eButtonVisualState.DISABLED && zMode == eTutorialVisualMode.CLOSING)
        {
            return true;
        }

        return false;
    }

    private bool ShouldHideButton(eTutorialType zType)
    {
        if (zType == eTutorialType.CHAT_BAR)
        {
            return true;
        }

        return false;
    }
}
