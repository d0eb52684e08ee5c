/*
 * Challenge-screen args carrying the share button's screen rect, passed to the handler's overload
 * for this type.
 */
using UnityEngine;


public class UgcChallengeScreenShareButtonClickedEventArgs : UgcChallengeScreenUserInputEventArgs
{
	public UgcChallengeScreenShareButtonClickedEventArgs(Rect zButtonScreenRect)
	{
		ButtonScreenRect = zButtonScreenRect;
	}

	public Rect ButtonScreenRect { get; private set; }

	public override void PerformInputHandlerHandshake(UgcChallengeScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
