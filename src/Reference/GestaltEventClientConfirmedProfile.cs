/*
 * Custom data on whether and which UGC was used; the constructor tags it ClientConfirmedProfile.
 */
using System;

[Serializable]
public class GestaltEventClientConfirmedProfile : GestaltCustomData
{
	public bool ugc_used;
	public string ugc_type;
	public string ugc_challenge_id;
	public int num_ugc_on_device;
	public int times_ugc_used;

	public GestaltEventClientConfirmedProfile()
	{
		custom_data_type = DataType.ClientConfirmedProfile;
	}
}
