/*
 * Base of the telemetry custom data types: subclasses add fields and set custom_data_type in their
 * constructors. Serialize passes this object, whatever its subclass, to GestaltEventSerialize.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class GestaltCustomData
{
	public string custom_data_type = string.Empty;
	public string device_uuid = string.Empty;
	public string client_session_id = string.Empty;
	public string client_app_version = string.Empty;
	public string ps4_session_id = string.Empty;
	public string ps4_game_id = string.Empty;

	public Dictionary<string, object> Serialize()
	{
		return GestaltEventSerialize.Serialize(this);
	}
}
