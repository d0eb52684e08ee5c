/*
 * A generic state that takes its screen type from the caller, so one class can serve any
 * eGuiScreenType that needs no extra data.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class PrototypeScreenState : TransitioningGuiScreenState
{
    public PrototypeScreenState( eGuiScreenType zScreenType )
        : base( zScreenType )
    {
    }
}
