/*
 * State of the loading screen, carrying only the LOADING screen type.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class LoadingScreenState : TransitioningGuiScreenState
{
    public LoadingScreenState()
        : base( eGuiScreenType.LOADING )
    {
    }
}
