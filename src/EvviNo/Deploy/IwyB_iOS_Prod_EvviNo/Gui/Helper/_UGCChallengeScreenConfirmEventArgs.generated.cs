/*
 * Data-free confirm args for the challenge screen, handed to the challenge handler's overload for
 * this type.
 */
using UnityEngine;


public class UGCChallengeScreenConfirmEventArgs : UgcChallengeScreenUserInputEventArgs
{
	public override void PerformInputHandlerHandshake(UgcChallengeScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
