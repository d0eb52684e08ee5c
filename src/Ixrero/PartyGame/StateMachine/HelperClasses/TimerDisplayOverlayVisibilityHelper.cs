/// <summary>
/// Decides whether the timer display overlay goes with a screen and outputs its configuration. The
/// out value starts as a clone of VanillaIn. Only the drawing screen during a pass-play game forces
/// the timer, and it swaps in a DelayIn clone. Every other case returns NOT_SUPPORTED with the
/// vanilla clone.
/// </summary>
public static class TimerDisplayOverlayVisibilityHelper
{
    public static eGuiScreenOverlaySupportType IsTimerDisplaySupportedByScreen(eGuiScreenType zScreenType, GuiScreenInitialConfiguration zInitialConfiguration, out TimerDisplayOverlayInitialConfiguration zOverlayInitialConfig)
    {
        zOverlayInitialConfig = TimerDisplayOverlayInitialConfiguration.Clone(TimerDisplayOverlayInitialConfiguration.VanillaIn);

        switch (zScreenType)
        {
            case eGuiScreenType.DRAWING:
                if (SingletonMonoBehaviour<StateManager>.Instance.AppState.InPassPlayGame)
                {
                    zOverlayInitialConfig = TimerDisplayOverlayInitialConfiguration.Clone(TimerDisplayOverlayInitialConfiguration.DelayIn);
                    return eGuiScreenOverlaySupportType.FORCE_APPEAR;
                }
                break;
        }
        return eGuiScreenOverlaySupportType.NOT_SUPPORTED;
    }
}
