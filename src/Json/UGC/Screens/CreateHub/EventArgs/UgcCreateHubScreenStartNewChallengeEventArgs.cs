/// <summary>
/// Carries a challenge id and a button type, both fixed once constructed. It dispatches itself to
/// the create-hub handler's overload for this type.
/// </summary>
public class UgcCreateHubScreenStartNewChallengeEventArgs : UgcCreateHubScreenUserInputEventArgs
{	
	public UgcCreateHubScreenStartNewChallengeEventArgs(string zChallengeId, eButtonType zType)
	{
		ChallengeId = zChallengeId;
		ButtonType = zType;
	}
	
	public string ChallengeId
	{
		get; 
		private set;
	}

	public eButtonType ButtonType
	{
		get; 
		private set;
	}

	public override void PerformInputHandlerHandshake(UgcCreateHubScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
