/*
 * Holds the player name shown on the other-photo holding screen, set at construction from the
 * configuration's CustomText or empty. The public property only reads; changes go through
 * IWritableOtherPhotoHoldingScreenState.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class OtherPhotoHoldingScreenState : TransitioningGuiScreenState, IWritableOtherPhotoHoldingScreenState, IWritableGuiScreenState
{
	public OtherPhotoHoldingScreenState(string zPlayerName) : base(eGuiScreenType.OTHER_PHOTO_HOLDING)
	{
		this.playerName = zPlayerName;
	}

	[JsonProperty]
	private string playerName;

	public string PlayerName
	{
		get
		{
			return this.playerName;
		}
	}

	string IWritableOtherPhotoHoldingScreenState.PlayerName
	{
		get
		{
			return this.playerName;
		}
		set
		{
			this.playerName = value;
		}
	}
}
