/*
 * Custom data for a UGC action: action, challenge ID, challenge type and count; tagged ClientUGC.
 */
using System;

[Serializable]
public class GestaltEventClientUGC : GestaltCustomData
{
	public string ugc_action_type;
	public string ugc_challenge_id;
	public string ugc_challenge_type;
	public int ugc_count;

	public GestaltEventClientUGC()
	{
		custom_data_type = DataType.ClientUGC;
	}
}
