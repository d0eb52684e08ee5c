/// <summary>
/// Base for confirmation-area input events, recording which area, joker or confirmation, raised it;
/// the area is set once in the constructor.
/// </summary>
public abstract class GuiConfirmationAreaUserInputEventArgs : PartyGameInputEventArgs
{
	public enum eConfirmationArea
	{
		JOKER = 0,
		CONFIRMATION = 1
	}

	public eConfirmationArea Area { get; private set; }

	public GuiConfirmationAreaUserInputEventArgs(eConfirmationArea zArea)
	{
		Area = zArea;
	}
}
