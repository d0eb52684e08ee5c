/*
 * Client status messages whose virtual GetIsValid always returns true, so any IsOnline or ugcState
 * value, including defaults, is accepted.
 */
using System.Net.Sockets;
using UnityEngine;
using NetworkLibrary;

public class ClientOnlineStateMessage : JSONMessage, IValidatable
{
	public bool IsOnline;

	public virtual bool GetIsValid()
	{
		return true;
	}
}

public class ClientUGCStateMessage : JSONMessage, IValidatable
{
	public eEnabledUgcState ugcState;

	public virtual bool GetIsValid()
	{
		return true;
	}
}

public class ClientReturnToProfileCreationMessage : JSONMessage, IValidatable
{
	public virtual bool GetIsValid()
	{
		return true;
	}
}
