/*
 * Raises an OnCompleteConfirmation notification for each content-transfer acknowledgement from the
 * server. HandleJSON claims only AcknowledgeContentTransferMessage, and ProcessAcknowledgement
 * copies its transfer ID and success flag into a new notification.
 */
using System;

using NetworkLibrary;

public class ContentSendConfirmationHandler : IJSONHandler
{
	public class CompleteNotification
	{
		/// <summary>
		/// These defaults, -1 and false, are replaced on every notification built from an
		/// acknowledgement.
		/// </summary>
		public int TransferID = -1;
		public bool Successful = false;
	}

	protected WrappedEvent<CompleteNotification> onCompleteConfirmation = new WrappedEvent<CompleteNotification>();

	public ContentSendConfirmationHandler()
	{
	}

	public IListenableEvent<CompleteNotification>	OnCompleteConfirmation		{ get { return onCompleteConfirmation; } }

	
	public bool	HandleJSON(Type messageType, string json, double timestamp)
	{
		bool handled = JSONReceive.TryHandle<AcknowledgeContentTransferMessage>(messageType, json, ProcessAcknowledgement);
		return handled;
	}

	public void	Update()
	{
	}
	
	void ProcessAcknowledgement(AcknowledgeContentTransferMessage acknowledgement)
	{
		CompleteNotification notification = new CompleteNotification();
		notification.TransferID = acknowledgement.TransferID;
		notification.Successful = acknowledgement.Successful;
		onCompleteConfirmation.Trigger( notification );
    }
}
