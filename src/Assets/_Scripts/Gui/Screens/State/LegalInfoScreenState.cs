/*
 * State of the legal info screen, carrying only the LEGAL_INFO screen type.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class LegalInfoScreenState : TransitioningGuiScreenState
{
    public LegalInfoScreenState()
        : base( eGuiScreenType.LEGAL_INFO )
    {
    }
}
