/*
 * Routes incoming JSON text to a fixed list of message handlers and re-raises their notifications
 * through this component's own events. Initialise must run first. It creates four handlers, stores
 * them in dispatch order, and wires each handler's events to the matching wrapped event here, so
 * listeners only need to subscribe to this component. Subclasses fetch raw data and call
 * HandleJSON, which reads the TypeString field, resolves it to a Type and offers the message to
 * each handler in turn until one accepts it. Update ticks every handler once per call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[RequireComponent(typeof(NetworkView))]
public abstract class JSONReceive : MonoBehaviour
{
	/// <summary>
	/// Each wrapped event is protected so subclasses can trigger it, while outside code only gets
	/// the listen-only interface from the paired property.
	/// </summary>
	protected WrappedEvent<PrototypeConnectivityEventArgs> prototypeConnectivityEvent = new WrappedEvent<PrototypeConnectivityEventArgs>();
	public IListenableEvent<PrototypeConnectivityEventArgs> PrototypeConnectivityEvent { get { return prototypeConnectivityEvent; } }

    protected WrappedEvent<ConsoleConnectivityEventArgs> consoleConnectivityEvent = new WrappedEvent<ConsoleConnectivityEventArgs>();
	public IListenableEvent<ConsoleConnectivityEventArgs> ConsoleConnectivityEvent { get { return consoleConnectivityEvent; } }

    protected WrappedEvent<ContentSendConfirmationHandler.CompleteNotification> onTransferCompleteNotification = new WrappedEvent<ContentSendConfirmationHandler.CompleteNotification>();
	public IListenableEvent<ContentSendConfirmationHandler.CompleteNotification> OnTransferCompleteNotification { get { return onTransferCompleteNotification; } }

    protected WrappedEvent<ContentReceiveTransfer> onTransferEvent = new WrappedEvent<ContentReceiveTransfer>();
	public IListenableEvent<ContentReceiveTransfer> OnTransferEvent { get { return onTransferEvent; } }

    protected WrappedEvent<InputEventArgs> inputEvent = new WrappedEvent<InputEventArgs>();
	public IListenableEvent<InputEventArgs> InputEvent { get { return inputEvent; } }

	protected WrappedEvent<int> assignPlayerIDEvent = new WrappedEvent<int>();
	public IListenableEvent<int> AssignPlayerIDEvent { get { return assignPlayerIDEvent; } }

	/// <summary>
	/// Order matters because HandleJSON stops at the first handler that returns true, so a message
	/// two handlers could accept reaches only the earlier one.
	/// </summary>
	private List<IJSONHandler> handlers = new List<IJSONHandler>();

	public void Initialise()
	{
		ClientGameSessionHandler gameSessionHandler = new ClientGameSessionHandler();
		handlers.Add(gameSessionHandler);

		// Several handlers feed the same outward events, so a PrototypeConnectivityEvent listener
		// hears it from the session, quiz-command and question-transfer handlers alike.
		gameSessionHandler.PrototypeConnectivityEvent.RegisterListener(prototypeConnectivityEvent.Trigger);
		gameSessionHandler.InputEvent.RegisterListener(inputEvent.Trigger);
		gameSessionHandler.ConnectivityEvent.RegisterListener(consoleConnectivityEvent.Trigger);
		gameSessionHandler.AssignPlayerIDEvent.RegisterListener(assignPlayerIDEvent.Trigger);

		ClientQuizCommandSchedulerHandler quizCommandHandler = new ClientQuizCommandSchedulerHandler();
		handlers.Add(quizCommandHandler);
		quizCommandHandler.PrototypeConnectivityEvent.RegisterListener(prototypeConnectivityEvent.Trigger);
		quizCommandHandler.ConsoleConnectivityEvent.RegisterListener(consoleConnectivityEvent.Trigger);
		quizCommandHandler.InputEvent.RegisterListener(inputEvent.Trigger);

		ContentSendConfirmationHandler sendConfirmationHandler = new ContentSendConfirmationHandler();
		handlers.Add( sendConfirmationHandler );
		sendConfirmationHandler.OnCompleteConfirmation.RegisterListener(onTransferCompleteNotification.Trigger);

		QuestionContentTransferHandler questionReceiveHandler = new QuestionContentTransferHandler();
		handlers.Add(questionReceiveHandler);
		questionReceiveHandler.TransferEvent.RegisterListener(onTransferEvent.Trigger);
		questionReceiveHandler.PrototypeConnectivityEvent.RegisterListener(prototypeConnectivityEvent.Trigger);
		questionReceiveHandler.ConsoleConnectivityEvent.RegisterListener(consoleConnectivityEvent.Trigger);
	}

	public virtual void Update()
	{
		for( int i = 0; i < handlers.Count; ++i )
		{
			IJSONHandler handler = handlers[i];
			handler.Update();
		}
	}

	protected bool HandleJSON(string jsonStr, double timestamp)
	{
		// While a connection state exists and is not CONNECTED, messages are dropped with false.
		// When no state has been set yet, the check is skipped and messages go through.
		if (StateManager.Instance.ConsoleConnectivityState.ConnectionState != null)
		{
			if ((StateManager.Instance.ConsoleConnectivityState.ConnectionState.Status != DebugConsoleConnectionState.eConnectionStatus.CONNECTED))
			{
				return false;
			}
		}

		try
		{
			Type msgType = null;
			var dictionary = JSONConvertor.DeserialiseString( jsonStr ) as Dictionary<string, object>;
			string typeString = StateJSONConvertor.GetObject<string>( dictionary, "TypeString" );

			// Type.GetType with a name that is not assembly-qualified returns null when no type is
			// found, and the null type is still offered to the handlers.
			msgType = Type.GetType( typeString );

			bool handled = false;

			foreach( IJSONHandler handler in handlers )
			{
				if( handler.HandleJSON( msgType, jsonStr, timestamp ) )
				{
					handled = true;
					break;
				}
			}

			return handled;
		}
		catch (Exception e)
		{
			// Any exception from parsing or from a handler is logged with the raw JSON, and the
			// message then counts as unhandled.
			Debug.LogError( "Unknown exception during json handle " + e.Message + "\n json = " + jsonStr );
		}

		return false;
	}

	/// <summary>
	/// Deserialises json into T and calls handler only when messageType is exactly typeof(T); a
	/// subclass of T does not match. A message that fails GetIsValid is logged and reported as not
	/// handled, so the caller moves on to its next candidate.
	/// </summary>
	public static bool TryHandle<T>(Type messageType, string json, Action<T> handler) where T : JSONMessage, IValidatable, new()
	{
		if(messageType == typeof(T))
		{
			T message = JsonUtility.FromJson<T>(json);
			if(message.GetIsValid())
			{
				handler.Invoke(message);
				return true;
			}
			else
			{
				Debug.LogError("Invalid message: " + json);
			}
		}

		return false;
	}
}
