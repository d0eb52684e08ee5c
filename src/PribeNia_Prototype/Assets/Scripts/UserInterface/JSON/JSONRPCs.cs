/*
 * Carries JSON strings over Unity's legacy NetworkView RPCs. JSONRPCSend serializes an object and
 * calls the JSONRPC method on the server, and JSONRPCReceive's JSONRPC passes the string and the
 * RPC timestamp to the inherited JSON handling, asserting when nothing handles it.
 */
using UnityEngine;
using UnityEngine.Networking;

using NetworkLibrary;

public class JSONRPCReceive : JSONReceive
{
	public JSONRPCReceive()
	{
	}

	[RPC]
	void JSONRPC(string json, NetworkMessageInfo networkMessageInfo)
	{
		DoHandleJSON(json, networkMessageInfo.timestamp);
	}

	void	DoHandleJSON(string zJSON, double timestamp)
	{
		bool handled = HandleJSON(zJSON, timestamp);
		if( !handled )
		{
			string s = zJSON;
			// Only the first 256 characters go into the assert message.
			if( s.Length > 256 )
			{
				s = s.Substring(0, 256);
			}
			Dbg.AssertMessage(handled, "Failed to handle JSON: " + s);
		}
	}
}

public class JSONRPCSend : JSONSend
{
	public JSONRPCSend()
	{
	}

	public NetworkView NetworkView	{get; set;}
	public NetworkConnection connection	{get; set;}

	///////////////////////////////
	// JSONChunk
	///////////////////////////////
	protected override void Send( object obj )
	{
		string json = JsonSerialize(obj);
        // The method name must match JSONRPCReceive.JSONRPC for the call to reach it.
        NetworkView.RPC("JSONRPC", RPCMode.Server, json);
	}

    /// <summary>
    /// The image type is ignored, and the content goes through the same RPC as any other object.
    /// </summary>
    protected override void Send(object obj, eContentImageType zContentImageType)
    {
        // Mode doesn't matter - should still work..
        Send(obj);
    }
}
