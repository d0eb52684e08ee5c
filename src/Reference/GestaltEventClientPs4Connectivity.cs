/*
 * Custom data for a console connection attempt: outcome, network type, UGC count, console ID and
 * any rejection reason; tagged ClientPs4Connectivity.
 */
using System;

[Serializable]
public class GestaltEventClientPs4Connectivity : GestaltCustomData
{
	public string app_version;
	public bool connection_success;
	public string network_type;
	public int num_ugcs_on_device;
	public string ps4_id;
	public string rejection_reason;
	public bool wifi_direct;

	public GestaltEventClientPs4Connectivity()
	{
		custom_data_type = DataType.ClientPs4Connectivity;
	}
}
