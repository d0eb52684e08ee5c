/*
 * Intro screen that raises its own input event after a short delay. The event args route
 * themselves to either handler type. The view counts frame time only when no transition is running
 * and the intro slides overlay is closed.
 */
using UnityEngine;

public class InitialIntroScreenEventArgs : GuiScreenUserInputEventArgs
{
    public override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }

    public void PerformInputHandlerHandshake(InitialIntroScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}

public class InitialIntroScreenView : GuiTransitioningScreenView<InitialIntroScreenState>
{
    [SerializeField]    private float duration = 0.2f;

    private float timer;

    public override eGuiScreenType ScreenType => eGuiScreenType.INITIAL_INTRO;

    public override void BeforeFirstRefresh()
    {
        // Reset before each first refresh, so every showing waits the full duration.
        timer = 0;
        base.BeforeFirstRefresh();
    }

    public override void RefreshView(InitialIntroScreenState zScreenState)
    {
        base.RefreshView(zScreenState);

        if (zScreenState.IsMidTransition)
        {
            return;
        }


        bool IntroSlidesOverlayIsOpen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.INTRO_SLIDES);
        if (IntroSlidesOverlayIsOpen)
        {
            return;
        }

        timer += Time.deltaTime;
        // With the default 0.2, the event fires on the first refresh after the counted time passes
        // 0.2 and on each refresh after that.
        if (timer > duration)
        {
            inputEvent.Trigger(new InitialIntroScreenEventArgs());
        }
    }
}
