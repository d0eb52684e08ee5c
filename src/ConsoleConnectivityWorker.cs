/*
 * Abstract base for the app side of the console link. It exposes two events,
 * ConsoleConnectivityEvent for connection changes and InputEvent for input events, which
 * subclasses raise through the protected WrappedEvent fields. Virtual methods do nothing by
 * default, so a subclass overrides only the messages it supports. The abstract ones must be
 * implemented by every concrete worker: answers, jokers, continuing, the connection lifecycle,
 * player setup, UGC and image resources, trophy info, device info and debug configuration.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

public abstract class ConsoleConnectivityWorker : MonoBehaviour
{
	/////////////////////
	// Events
	/////////////////////

	protected WrappedEvent<ConsoleConnectivityEventArgs> consoleConnectivityEvent = new WrappedEvent<ConsoleConnectivityEventArgs>();
	/// <summary>
	/// Typed as the base InputEventArgs, so any kind of input event can be raised through it and
	/// reach its handler by double dispatch.
	/// </summary>
	protected WrappedEvent<InputEventArgs> inputEvent = new WrappedEvent<InputEventArgs>();

	//////////////////////
	// Properties
	//////////////////////

	public IListenableEvent<ConsoleConnectivityEventArgs> ConsoleConnectivityEvent
	{
		get { return this.consoleConnectivityEvent; }
	}

	public IListenableEvent<InputEventArgs> InputEvent
	{
		get { return this.inputEvent; }
	}

	//////////////////////
	// Functions
	//////////////////////

	public virtual void SetConsoleIPAddress(string zNewConsoleIPAddress)
	{
	}

	/// <summary>
	/// On a worker that doesn't override them, this and the other virtual methods silently drop the
	/// call.
	/// </summary>
	public virtual void SetConsoleName(string zNewConsoleName)
	{
	}

	public virtual void CancelImageResourceSend(ClientImageResourceContentTransferMessage.ImageType zImgType, string zGUID)
	{
	}

	public virtual void SendJoinRequest(int zPlayerID)
	{
	}

	public virtual void ConnectDataTransit(int zUDPPortOffset)
	{
	}

	public virtual void SetAvailableConsoles(ReadOnlyCollection<AvailableConsole> consoles)
	{		
	}

	public virtual void SendResourceRequest(string zGUID)
	{
	}

	public virtual void SendAllResourcesReceivedMessage(IEnumerable<ResourceRequirement> zRequirements)
	{
	}

	public virtual void SetValidConsoleIPAddress(bool isvalid)
	{
	}

	public virtual void SendChatLogMessage(string zMessage)
	{
	}

	public virtual void SendChatLogAudioMessage(SoundRecording zRecording)
	{
	}

	public virtual void TopDrawerPhotoTaken()
	{
	}

	public virtual void ConnectedToGame()
	{
	}

	public virtual void Quit()
	{
	}

	/////////////////////
	// ABSTRACT
	/////////////////////

	public abstract void SendAnswer( string zAnswer );

	/// <summary>
	/// Unlike in ConsoleConnectivityController, this must be implemented here.
	/// </summary>
	public abstract void SendBackImageUsePic();

	public abstract void SendJoker();

	public abstract void Continue();

	public abstract void Connect(DebugConsoleConnectionState.eStartedConnection zConnectFrom);

	public abstract void StartSearchingForConnections();

	public abstract void CancelConnection();

	public abstract void StartGame();

	public abstract void SendTextEntryAnswer( string zTextEntry );

	public abstract void Disconnect();
	public abstract void SetDisconnected();

	public abstract void SendPlayerSetupInfo();

	public abstract void SendUGC(string zUGCId);
	public abstract void SendImageResource(ClientImageResourceContentTransferMessage.ImageType zImgType, string zGUID);
	public abstract void SendTrophyPhotoFXInfoMessage( string zImageGUID, bool zUsesFX );
	public abstract void SendTrophyDrawingColouringInfoMessage( int zColoursAvail, int zColoursUsed );
	public abstract void SendClientDisconnectFromServerMessage();

	public abstract void SendDeviceInfo();

	public abstract void ChangeDebugConfiguration(DebugConsoleConnectivityConfig zConfig);
}
