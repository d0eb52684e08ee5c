/*
 * Custom data carrying a count of failed events, tagged ClientSendCountFailedEvents by its
 * constructor.
 */
using System;

[Serializable]
public class GestaltEventClientSendCountFailedEvents : GestaltCustomData
{
	public int failed_events_count;

	public GestaltEventClientSendCountFailedEvents()
	{
		custom_data_type = DataType.ClientSendCountFailedEvents;
	}
}
