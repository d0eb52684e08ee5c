/*
 * Drives the startup screen's exit. Once no screen transition is running and the intro-slides
 * overlay is closed, it adds up frame time and, after more than the serialized wait, raises a
 * LEAVE event through the inherited input event.
 */
using UnityEngine;

public class StartupScreenView : GuiTransitioningScreenView<StartupScreenState>
{
  [SerializeField]
  private float wait = 0.2f;
  private float timer;
  public override eGuiScreenType ScreenType=> eGuiScreenType.STARTUP;

  public override void BeforeFirstRefresh()
  {
    base.BeforeFirstRefresh();
    this.timer = 0.0f;
  }

  public override void RefreshView(StartupScreenState zScreenState)
  {
    base.RefreshView(zScreenState);
    if (zScreenState.IsMidTransition || SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.INTRO_SLIDES))
      return;
    // The intro animation plays only when every entry in the GUI history is STARTUP; an empty
    // history also leaves it true.
    bool zPlayIntroAnimation = true;
    foreach (eGuiScreenType guiScreenType in SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.History)
    {
      if (guiScreenType != eGuiScreenType.STARTUP)
        zPlayIntroAnimation = false;
    }
    // The timer is reset only in BeforeFirstRefresh, so once it passes wait the LEAVE event is
    // raised on every refresh that gets this far.
    this.timer += Time.deltaTime;
    if (this.timer <= this.wait)
      return;
    this.inputEvent.Trigger(new StartupScreenEventArgs(StartupScreenEventArgs.eType.LEAVE, zPlayIntroAnimation));
  }
}
