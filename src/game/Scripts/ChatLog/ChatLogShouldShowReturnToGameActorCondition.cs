/*
 * Lets a transition play only while the minimal chat log view is in its
 * leave-chat-plus-return-message state.
 */
using UnityEngine;

public class ChatLogShouldShowReturnToGameActorCondition :  TransitionActorCondition
{
	[SerializeField]
	private ChatLogOverlayMinimalTextView minimalTextView;
	
	public override bool CanPlay ()
	{
		if(minimalTextView.CurrentChatLogState == ChatLogOverlayMinimalView.eMinimalBarViewState.SHOW_LEAVE_CHAT_PLUS_RETURN_MESSAGE)
		{
			return true;
		}
		
		return false;
	}
}
