/*
 * Next handshake level: a UGC handler receives these args as challenge-screen input, and each
 * subclass supplies the challenge-level handshake.
 */
using UnityEngine;


public abstract class UgcChallengeScreenUserInputEventArgs : UGCScreenUserInputEventArgs
{
	public abstract void PerformInputHandlerHandshake(UgcChallengeScreenInputHandler zHandler);

	public sealed override void PerformInputHandlerHandshake(UGCScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
