using UnityEngine;


/// <summary>
/// Create-hub args carrying a button's screen rect, passed to the create-hub handler's matching
/// overload.
/// </summary>
public class UgcCreateHubScreenShareUgcEventArgs : UgcCreateHubScreenUserInputEventArgs
{
	public UgcCreateHubScreenShareUgcEventArgs(Rect zButtonScreenRect)
	{
		ButtonScreenRect = zButtonScreenRect;
	}

	public Rect ButtonScreenRect { get; private set; }

	public override void PerformInputHandlerHandshake(UgcCreateHubScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
