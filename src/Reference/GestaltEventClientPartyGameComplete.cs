/*
 * Custom data with ps4_id and battery percent used as text, tagged ClientPartyGameComplete.
 */
using System;

[Serializable]
public class GestaltEventClientPartyGameComplete : GestaltCustomData
{
	public string ps4_id;
	public string battery_percent_used;

	public GestaltEventClientPartyGameComplete()
	{
		custom_data_type = DataType.ClientPartyGameComplete;
	}
}
