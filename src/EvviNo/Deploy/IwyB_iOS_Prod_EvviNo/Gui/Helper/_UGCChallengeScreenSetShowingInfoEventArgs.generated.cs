/*
 * Challenge-screen args carrying a ShowInfo flag. The sealed handshake passes them to the
 * handler's overload for this type.
 */
using UnityEngine;


public class UGCChallengeScreenSetShowingInfoEventArgs : UgcChallengeScreenUserInputEventArgs
{
	public UGCChallengeScreenSetShowingInfoEventArgs(bool zShowInfo)
	{
		ShowInfo = zShowInfo;
	}

	public bool ShowInfo { get; private set; }

	public sealed override void PerformInputHandlerHandshake(UgcChallengeScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
