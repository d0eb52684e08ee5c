/*
 * Custom data carrying a ps4_id, tagged ClientPartyGame by its constructor.
 */
using System;

[Serializable]
public class GestaltEventClientPartyGame : GestaltCustomData
{
	public string ps4_id;

	public GestaltEventClientPartyGame()
	{
		custom_data_type = DataType.ClientPartyGame;
	}
}
