/*
 * Base for input sources: subclasses trigger a user-input event that other code subscribes to.
 */
using UnityEngine;

public abstract class GuiUserInputBroadcaster : MonoBehaviour
{
	protected WrappedEvent<GuiUserInputEventArgs> userInputEvent = new WrappedEvent<GuiUserInputEventArgs>();

	public IListenableEvent<GuiUserInputEventArgs> UserInputEvent
	{
		get
		{
			return userInputEvent;
		}
	}
}
