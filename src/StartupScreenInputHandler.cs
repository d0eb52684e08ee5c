using System;
using UnityEngine;

/*
 * NOTES: 
 * The initial screen sometimes needs a little extra prodding to change screens/play animations around. 
 * 
 * if you have a transition state that uses the profiler, and you lose connectivity,
 * this is ok because as soon as you get reconnected the client will play the animation and then destroy the client profiler if not logged in!
 
 */

/// <summary>
/// Here we will write game specific input handling for the game specific screen that has no corresponding
/// state and will therefore not be handled in the general GUI input handler :)
/// </summary>
public class StartupScreenInputHandler : InputHandler
{
	public StartupScreenInputHandler()
    {

	}

    #region EventHandling
    public void HandleEvent(StartupScreenEventArgs zE)
    {
        // Only LEAVE is handled; other event types do nothing. Both paths go to INITIAL with
        // IMMEDIATE priority, and PlayIntroAnimation only picks the intro animation as the second
        // transition type.
        if(zE.Type == StartupScreenEventArgs.eType.LEAVE)
        {
            if(zE.PlayIntroAnimation)
            {
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.INITIAL_INTRO_ANIMATION, null, GuiChangeScreenRequest.eChangePriority.IMMEDIATE));
            }

            else
            {
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.INITIAL, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.IMMEDIATE));
            }
           
        }
    }
    #endregion
}
