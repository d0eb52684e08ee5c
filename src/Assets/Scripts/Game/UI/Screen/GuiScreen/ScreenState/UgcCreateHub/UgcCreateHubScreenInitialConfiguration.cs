/*
 * Opt-in JSON setup data for the create hub screen, holding only a challenge type. The
 * parameterless constructor leaves the enum at its default value. DrawingCreateHub and
 * WritingCreateHub are shared presets, and Clone makes a separate instance with the same type.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class UgcCreateHubScreenInitialConfiguration : GuiScreenInitialConfiguration
{
	[JsonProperty]
	private eUgcChallengeType challengeType;

	public UgcCreateHubScreenInitialConfiguration()
	{
	}

	public UgcCreateHubScreenInitialConfiguration(eUgcChallengeType zChallengeType)
	{
		challengeType = zChallengeType;
	}

	public eUgcChallengeType ChallengeType
	{
		get { return challengeType; }
	}

	public static UgcCreateHubScreenInitialConfiguration Clone(UgcCreateHubScreenInitialConfiguration zToClone)
	{
		var newConfig = new UgcCreateHubScreenInitialConfiguration(zToClone.ChallengeType);
		return newConfig;
	}
		
	public static UgcCreateHubScreenInitialConfiguration DrawingCreateHub = 
		new UgcCreateHubScreenInitialConfiguration(eUgcChallengeType.DRAWING);
	public static UgcCreateHubScreenInitialConfiguration WritingCreateHub = 
		new UgcCreateHubScreenInitialConfiguration(eUgcChallengeType.WRITING);
}
