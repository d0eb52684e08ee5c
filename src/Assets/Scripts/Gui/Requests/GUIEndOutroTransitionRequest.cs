/*
 * A screen request carrying one transition type, stored in IntroType and delivered to the screen
 * processor's overload for this class.
 */
using UnityEngine;

public class GUIEndOutroTransitionRequest : GuiScreenRequest
{
    public GUIEndOutroTransitionRequest( eGuiScreenTransitionType zIntroType )
    {
        IntroType = zIntroType;
    }

    public eGuiScreenTransitionType IntroType { get; private set; }

    public override void PerformProcessorHandshake( GuiScreenRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }


}
