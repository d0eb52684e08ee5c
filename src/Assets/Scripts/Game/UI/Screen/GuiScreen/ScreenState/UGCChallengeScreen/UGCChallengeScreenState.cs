/*
 * Serializable state of the user-made challenge screen: its challenge type, two confirmation
 * dialog flags, the info flag and the id of a completed item. Public members are read-only. The
 * explicit IWritableUGCChallengeScreenState members are the only way to change the flags and id
 * after construction.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class UGCChallengeScreenState : TransitioningGuiScreenState, IWritableUGCChallengeScreenState
{
	public enum eShowingType
	{
		SHOW_SHELVED,
		SHOW_COMPLETED,
	}

	[JsonProperty]
	private eUgcChallengeType challengeType;
	[JsonProperty]
	private bool showConfirmSaveToCameraRollDialog;
	[JsonProperty]
	private bool showConfirmDeleteDialog;
	/// <summary>
	/// Info starts visible for a new state, because the constructor takes only the challenge type
	/// and does not set this flag.
	/// </summary>
	[JsonProperty]
	private bool showInfo = true;
	/// <summary>
	/// Starts as an empty string rather than null.
	/// </summary>
	[JsonProperty]
	private string completedUgcId = string.Empty;
	
	public UGCChallengeScreenState(eUgcChallengeType zChallengeType) : base(eGuiScreenType.UGC_CHALLENGE)
	{
		challengeType = zChallengeType;
	}
	
	public eUgcChallengeType ChallengeType
	{
		get { return challengeType; }
	}

	public bool ShowInfo
	{
		get
		{
			return showInfo;
		}
	}
	
	public bool ShowConfirmSaveToCameraRollDialog
	{
		get { return showConfirmSaveToCameraRollDialog; }
	}

	public bool ShowConfirmDeleteDialog
	{
		get { return showConfirmDeleteDialog; }
	}

	public string CompletedUgcId
	{
		get { return completedUgcId; }
	}

	bool IWritableUGCChallengeScreenState.ShowInfo
	{
		get { return showInfo; }
		set { showInfo = value; }
	}

	bool IWritableUGCChallengeScreenState.ShowConfirmSaveToCameraRollDialog
	{
		get { return showConfirmSaveToCameraRollDialog; }
		set { showConfirmSaveToCameraRollDialog = value; }
	}

	bool IWritableUGCChallengeScreenState.ShowConfirmDeleteDialog
	{
		get { return showConfirmDeleteDialog; }
		set { showConfirmDeleteDialog = value; }
	}

	string IWritableUGCChallengeScreenState.CompletedUgcId
	{
		get { return completedUgcId; }
		set { completedUgcId = value; }
	}
}
