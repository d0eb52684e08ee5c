/*
 * Custom data naming a permission and its result as strings, tagged ClientPermissionRequestResult
 * by the constructor.
 */
using System;

[Serializable]
public class GestaltEventClientPermissionRequestResult : GestaltCustomData
{
	public string permission;
	public string result;

	public GestaltEventClientPermissionRequestResult()
	{
		custom_data_type = DataType.ClientPermissionRequestResult;
	}
}
