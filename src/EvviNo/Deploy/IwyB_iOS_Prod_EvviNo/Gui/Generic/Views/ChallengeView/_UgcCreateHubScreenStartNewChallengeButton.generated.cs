/*
 * A click sends the challenge id from Init together with the inspector-set ButtonType.
 */
using UnityEngine;


public class UgcCreateHubScreenStartNewChallengeButton : UgcCreateHubScreenButton<UgcCreateHubScreenStartNewChallengeEventArgs>
{
	[SerializeField] private eButtonType ButtonType;

	private string challengeId;

	public void Init(string zChallengeId)
	{
		challengeId = zChallengeId;
	}

	protected override UgcCreateHubScreenStartNewChallengeEventArgs BuildEventArgs()
	{
		return new UgcCreateHubScreenStartNewChallengeEventArgs(challengeId, ButtonType);
	}
}
