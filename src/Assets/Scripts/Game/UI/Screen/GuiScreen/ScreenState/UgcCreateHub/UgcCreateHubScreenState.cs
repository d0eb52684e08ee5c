/*
 * Serializable state of the create hub screen. The challenge type is fixed at construction. The
 * chosen challenge id starts null and can be changed only through
 * IWritableUgcCreateHubScreenState.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class UgcCreateHubScreenState : TransitioningGuiScreenState, IWritableUgcCreateHubScreenState
{
	[JsonProperty]
	private eUgcChallengeType challengeType;
	[JsonProperty]
	private string chosenIndividualViewChallengeId;

	public UgcCreateHubScreenState(eUgcChallengeType zChallengeType) : base(eGuiScreenType.UGC_CREATE_HUB)
	{
		challengeType = zChallengeType;
	}

	public eUgcChallengeType ChallengeType
	{
		get { return challengeType; }
	}

	public string ChosenIndividualViewChallengeId
	{
		get { return chosenIndividualViewChallengeId; }
	}

	string IWritableUgcCreateHubScreenState.ChosenIndividualViewChallengeId
	{
		get { return chosenIndividualViewChallengeId; }
		set { chosenIndividualViewChallengeId = value; }
	}
}
