/*
 * State of the marketing screen, carrying only the MARKETING screen type.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class MarketingScreenState : TransitioningGuiScreenState
{
    public MarketingScreenState() : base( eGuiScreenType.MARKETING )
    {
        
    }
}
