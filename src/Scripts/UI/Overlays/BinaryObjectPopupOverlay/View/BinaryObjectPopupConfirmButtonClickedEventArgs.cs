/*
 * Confirm-click event of the binary object pop-up, carrying the challenge type and id that the
 * confirm button captured in Init; dispatches itself to the pop-up handler's overload.
 */
using UnityEngine;


public class BinaryObjectPopupConfirmButtonClickedEventArgs : BinaryObjectPopupOverlayUserInputEventArgs
{
	
	public BinaryObjectPopupConfirmButtonClickedEventArgs(eUgcChallengeType zType, string zChallengeId)
	{
		Type = zType;
		ChallengeId = zChallengeId;
	}
	
	public eUgcChallengeType Type { get; private set; }
	public string ChallengeId { get; private set; }
	
	public override void PerformInputHandlerHandshake(BinaryObjectPopupOverlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
