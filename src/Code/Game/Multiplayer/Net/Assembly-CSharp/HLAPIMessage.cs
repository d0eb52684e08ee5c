/*
 * Defines a UNET message that carries a single JSON string, along with short message-type
 * constants for registering handlers. The byte-message and NetMsgDataComms classes have no
 * members.
 */
using UnityEngine.Networking;

public class HLAPIByteMessage
{
	
}
	
public class HLAPIJSONMessage : MessageBase
{
	public string JSONString = string.Empty;
	/// <summary>
	/// Writes only the string, so Deserialize must read back exactly one string to match.
	/// </summary>
	public override void Serialize(NetworkWriter writer)
	{
		writer.Write(JSONString);
	}

	public override void Deserialize(NetworkReader reader)
	{
		JSONString = reader.ReadString();
	}
}

public class HLAPIMessageIDs
{
	public const short s_HLAPIJSONMessageID = 1035;
	public const short s_HLAPIByteMessageID = 1036;
}

public class NetMsgDataComms
{
	
}
