/*
 * Telemetry event envelope: a header created with each event, plus data and custom_data, which
 * stay null until assigned.
 */
using System;

[Serializable]
public class GestaltEvent
{
	[Serializable]
	public class Header
	{
		public string user_id = string.Empty;
		public string title_id = string.Empty;
		public string session_id = string.Empty;
		public long client_timestamp;
		public int client_timezone;
	}

	public Header header = new Header();
	public GestaltEventData data;
	public GestaltCustomData custom_data;
}
