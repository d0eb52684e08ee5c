/*
 * Carries a startup-screen input event of kind NONE or LEAVE, plus a flag for playing the intro
 * animation, and routes itself to a handler by double dispatch through either the generic
 * GuiScreenInputHandler overload or the StartupScreenInputHandler one.
 */
using System;

public class StartupScreenEventArgs : GuiScreenUserInputEventArgs
{
  public StartupScreenEventArgs(StartupScreenEventArgs.eType zType, bool zPlayIntro)
  {
    this.Type = zType;
    this.PlayIntroAnimation = zPlayIntro;
  }

  public StartupScreenEventArgs.eType Type { get; private set; }

  public bool PlayIntroAnimation { get; private set; }

  public override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
  {
    zHandler.HandleEvent(this);
  }

  public void PerformInputHandlerHandshake(StartupScreenInputHandler zHandler)
  {
    zHandler.HandleEvent(this);
  }

  public enum eType
  {
    NONE,
    LEAVE,
  }
}
