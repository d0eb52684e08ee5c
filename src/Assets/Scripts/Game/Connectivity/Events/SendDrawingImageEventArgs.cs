/*
 * An event with no payload; its handshake sends it to the input handler's HandleEvent overload for
 * this type.
 */
using UnityEngine;

public class SendDrawingImageEventArgs : ConsoleConnectivityEventArgs
{
	public SendDrawingImageEventArgs()
	{
	}

	public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
