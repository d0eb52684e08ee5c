/*
 * State of the joined game screen, carrying only the JOINED_GAME screen type.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class JoinedGameScreenState : TransitioningGuiScreenState
{
    public JoinedGameScreenState()
        : base( eGuiScreenType.JOINED_GAME )
    {
    }
}
