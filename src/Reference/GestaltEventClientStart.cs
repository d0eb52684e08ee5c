/*
 * Custom data describing the device, the app version and the network type, tagged ClientStart by
 * its constructor.
 */
using System;

[Serializable]
public class GestaltEventClientStart : GestaltCustomData
{
	public string device_type;
	public string device_size;
	public string device_os;
	public string device_model;
	public string app_version;
	public string network_type;

	public GestaltEventClientStart()
	{
		custom_data_type = DataType.ClientStart;
	}
}
