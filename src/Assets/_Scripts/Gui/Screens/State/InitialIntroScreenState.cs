/*
 * Serialized state of the initial intro screen, carrying nothing beyond the INITIAL_INTRO screen
 * type.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class InitialIntroScreenState : TransitioningGuiScreenState
{
    public InitialIntroScreenState()
        : base( eGuiScreenType.INITIAL_INTRO )
    {
    }
}
