/*
 * State of the startup screen, carrying only the STARTUP screen type.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class StartupScreenState : TransitioningGuiScreenState
{
    public StartupScreenState()
        : base( eGuiScreenType.STARTUP )
    {
    }
}
