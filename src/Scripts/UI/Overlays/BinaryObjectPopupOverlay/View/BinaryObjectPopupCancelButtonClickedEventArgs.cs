/*
 * Cancel-click event of the binary object pop-up, carrying no data; dispatches itself to the
 * pop-up handler's overload.
 */
using UnityEngine;

public class BinaryObjectPopupCancelButtonClickedEventArgs : BinaryObjectPopupOverlayUserInputEventArgs
{
	public BinaryObjectPopupCancelButtonClickedEventArgs()
	{
	}
	
	public override void PerformInputHandlerHandshake(BinaryObjectPopupOverlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
