/// <summary>
/// Overlay state holding only its type, with no transition phase or transition types.
/// </summary>
public class PartyGameConnectionStatusOverlayState : GuiOverlayState
{
	public PartyGameConnectionStatusOverlayState() : base(eGuiOverlayType.PARTY_GAME_CONNECTION_STATUS)
	{
		
	}
}
