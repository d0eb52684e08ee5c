/*
 * A screen request carrying the screen state to transition, the transition type and an optional
 * initial configuration. The configuration stays null when the caller leaves it out.
 */
using UnityEngine;

public class GUIStartIntroTransitionRequest : GuiScreenRequest
{
    public GUIStartIntroTransitionRequest( TransitioningGuiScreenState zScreenState, eGuiScreenTransitionType zTransitionType, GuiScreenInitialConfiguration zConfig = null )
    {
        ScreenState = zScreenState;
        TransitionType =zTransitionType;
        Config = zConfig;
    }

    public TransitioningGuiScreenState ScreenState { get; private set; }
    public eGuiScreenTransitionType TransitionType { get; private set; }
    public GuiScreenInitialConfiguration Config { get; private set; }

    public override void PerformProcessorHandshake( GuiScreenRequestProcessor zProcessor )
    {
        
        // Overload resolution on this concrete type picks the screen processor's handler for this
        // request.
        zProcessor.ProcessRequest( this );
    }


}
