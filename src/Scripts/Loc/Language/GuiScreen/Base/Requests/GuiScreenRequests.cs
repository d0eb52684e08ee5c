/// <summary>
/// Requests for the GUI screen system travel in two dispatch steps. GuiScreenRequest's sealed
/// handshake hands any of them to a GUIRequestProcessor as a GuiScreenRequest, and
/// GuiChangeScreenRequest hands itself to a GuiScreenRequestProcessor as its own type. A
/// change-screen request records its target screen, its outro and subsequent intro transition
/// types, an optional initial configuration and a priority once, at construction.
/// </summary>
public class GuiChangeScreenRequest : GuiScreenRequest
{
    public enum eChangePriority
    {
        NORMAL,
        IMMEDIATE
    }

    /// <summary>
    /// Only the screen type is required: new GuiChangeScreenRequest(s) gets STANDARD_VANILLA for
    /// both transitions, a null configuration and NORMAL priority.
    /// </summary>
    public GuiChangeScreenRequest(eGuiScreenType zScreenType, eGuiScreenTransitionType zOutroTransitionType = eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType zSubsequentIntroTransitionType = eGuiScreenTransitionType.STANDARD_VANILLA, GuiScreenInitialConfiguration zInitialConfiguration = null, eChangePriority zChangePriority = eChangePriority.NORMAL)
    {
        ScreenType = zScreenType;
        OutroTransitionType = zOutroTransitionType;
        SubsequentIntroTransitionType = zSubsequentIntroTransitionType;
        InitialConfiguration = zInitialConfiguration;
        ChangePriority = zChangePriority;
    }

    public eGuiScreenType ScreenType { get; private set; }
    public GuiScreenInitialConfiguration InitialConfiguration { get; private set; }
    public eGuiScreenTransitionType OutroTransitionType { get; private set; }
    public eGuiScreenTransitionType SubsequentIntroTransitionType { get; private set; }
    public eChangePriority ChangePriority { get; private set; }

    public sealed override void PerformProcessorHandshake( GuiScreenRequestProcessor zProcessor )
    {
        zProcessor.ProcessRequest( this );
    }
}

public abstract class GuiScreenRequest : GUIRequest
{
    protected GuiScreenRequest() : base() {}

    public sealed override void PerformProcessorHandshake(GUIRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }

    public abstract void PerformProcessorHandshake( GuiScreenRequestProcessor zProcessor );
}
