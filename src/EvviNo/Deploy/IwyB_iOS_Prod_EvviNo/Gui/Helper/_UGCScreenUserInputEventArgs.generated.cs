/*
 * One level of a handshake chain: the generic handler's handshake is sealed to pass these args to
 * its UGC overload, and subclasses supply the UGC-level handshake.
 */
using UnityEngine;


public abstract class UGCScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
	public abstract void PerformInputHandlerHandshake(UGCScreenInputHandler zHandler);

	public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
