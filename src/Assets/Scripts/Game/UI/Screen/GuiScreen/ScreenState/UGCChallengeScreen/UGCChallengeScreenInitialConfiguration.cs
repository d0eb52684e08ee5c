/*
 * Opt-in JSON setup data for the user-made challenge screen: the challenge type, and whether info
 * is shown. Both values are fixed at construction through private setters.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class UGCChallengeScreenInitialConfiguration : GuiScreenInitialConfiguration
{
	[JsonProperty]
	private eUgcChallengeType type;
	[JsonProperty]
	private bool showInfo;

	public UGCChallengeScreenInitialConfiguration(eUgcChallengeType zType, bool zShowInfo)
	{
		Type     = zType;
		ShowInfo = zShowInfo;
	}

	public eUgcChallengeType Type
	{
		get { return type; }
		private set { type = value; }
	}

	public bool ShowInfo
	{
		get { return showInfo; }
		private set { showInfo = value; }
	}
}
