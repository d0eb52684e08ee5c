/*
 * Turns question and content messages from the server into events. HandleJSON tries four message
 * types in turn, and the matching Process method raises either a connectivity event for resource
 * requirements or round type, or a ContentReceiveTransfer on TransferEvent describing an incoming
 * image or portrait thumbnail. Nothing is stored between messages, and Update does no work.
 */
using UnityEngine;
using System;

using NetworkLibrary;

public class QuestionContentTransferHandler : IJSONHandler
{
	protected WrappedEvent<ContentReceiveTransfer>					transferEvent = new WrappedEvent<ContentReceiveTransfer>();
                                  
	protected WrappedEvent<PrototypeConnectivityEventArgs>	prototypeConnectivityEvent = new WrappedEvent<PrototypeConnectivityEventArgs>();
	protected WrappedEvent<ConsoleConnectivityEventArgs>	consoleConnectivityEvent = new WrappedEvent<ConsoleConnectivityEventArgs>();

	public QuestionContentTransferHandler()
	{
	}

	public IListenableEvent<ContentReceiveTransfer>	TransferEvent	{ get { return transferEvent; } }
	public IListenableEvent<PrototypeConnectivityEventArgs>	PrototypeConnectivityEvent	{ get { return prototypeConnectivityEvent; } }
	public IListenableEvent<ConsoleConnectivityEventArgs>	ConsoleConnectivityEvent	{ get { return consoleConnectivityEvent; } }
	///////////////////////////////
	//	IJSONHandler
	///////////////////////////////

	public bool	HandleJSON(Type messageType, string json, double timestamp)
	{
		// handled starts false so the first check always runs; each later check runs only if every
		// earlier type failed, so the first match wins and at most one Process method fires.
		bool handled = false;
		if(!handled)
		{
			handled = JSONReceive.TryHandle<ResourceRequirementsMessage>(messageType, json, ProcessResourceRequirementsMessage);
		}
		if(!handled)
		{
			handled = JSONReceive.TryHandle<QuestionDataMessage>(messageType, json, ProcessQuestionDataMessage);
		}
        if (!handled)
        {
            handled = JSONReceive.TryHandle<ImageResourceContentTransferMessage>(messageType, json, ProcessImageResourceMessage);
        }
		if(!handled)
		{
			handled = JSONReceive.TryHandle<PortraitThumbnailContentTransferMessage>(messageType, json, ProcessPortraitThumbnailMessage);
		}
		return handled;
	}

	public void	Update()
	{
	}

	void ProcessCancelSendMessage(CancelContentSendMessage message)
	{
	}

	void ProcessResourceRequirementsMessage(ResourceRequirementsMessage message)
	{
		consoleConnectivityEvent.Trigger( new ResourceRequirementsEventArgs( message.Requirements ) );
	}

	void ProcessQuestionDataMessage(QuestionDataMessage message)
	{
        // The message's round type is mapped to the local enum before the event is raised.
        SetRoundTypeEventArgs args = new SetRoundTypeEventArgs(RoundTypeEnumUtil.ConvertRoundType(message.RoundType));
		consoleConnectivityEvent.Trigger(args);
	}

	void ProcessImageResourceMessage(ImageResourceContentTransferMessage message)
	{
        ContentReceiveTransfer_ImageResource transfer = new ContentReceiveTransfer_ImageResource();
        // Reset is called before the message fields are copied in, so it cannot overwrite the
        // transfer ID, GUID or acknowledgement flag.
        transfer.Reset();
        transfer.DataTransferID = message.TransferID;
        transfer.GUID = message.ImageGUID;
        transfer.SendAcknowledgement = message.Acknowledge;
        transferEvent.Trigger( transfer );
	}

	void ProcessPortraitThumbnailMessage(PortraitThumbnailContentTransferMessage message)
	{
		// Follows the same pattern for a portrait thumbnail, keyed by the client UID instead of an
		// image GUID.
		ContentReceiveTransfer_PortraitThumbnail transfer = new ContentReceiveTransfer_PortraitThumbnail();
		transfer.Reset();
		transfer.DataTransferID = message.TransferID;
		transfer.ClientUID = message.ClientUID;
		transferEvent.Trigger( transfer );
	}
}
