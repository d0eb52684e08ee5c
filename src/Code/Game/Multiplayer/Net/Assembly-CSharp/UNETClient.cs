/*
 * Subclass of Unity's NetworkManager that offers connected, client-started and disconnected
 * notifications as listenable events. Connect and Disconnect have empty bodies, so neither raises
 * these events in the code shown.
 */
using UnityEngine;
using UnityEngine.Networking;

public class UNETClient : NetworkManager
{
	
	private NetworkClient client = null;

	/// <summary>
	/// These events are private and are exposed only through the IListenableEvent properties below.
	/// </summary>
	private WrappedEvent<NetworkConnection> onConnected = new WrappedEvent<NetworkConnection>();
	private WrappedEvent<NetworkClient> onClientStarted = new WrappedEvent<NetworkClient>();
	private WrappedEvent onDisconnected = new WrappedEvent();
	
	public IListenableEvent<NetworkConnection> OnConnected
	{
		get { return onConnected; }
	}
	
	public IListenableEvent<NetworkClient> OnClientStarted
	{
		get { return onClientStarted; }
	}
	
	public IListenableEvent OnDisconnected
	{
		get { return onDisconnected; }
	}
	
	public void Connect(string zIp, int zPort, string zPassword)
	{
	}
	
	public void Disconnect()
	{
	}
}
