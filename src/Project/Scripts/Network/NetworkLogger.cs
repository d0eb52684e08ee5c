/*
 * Join/leave and join-response messages carry no fields and always validate, while PauseMessage is
 * valid only when type is not NONE.
 */
using UnityEngine;

using NetworkLibrary;


public class JoinLeaveMessage : JSONMessage, IValidatable
{
	public virtual bool GetIsValid()
	{
		return true;
	}
}

public class JoinResponseMessage : JSONMessage, IValidatable
{
	public virtual bool GetIsValid()
	{
		return true;
	}
}

public class PauseMessage : JSONMessage, IValidatable
{
	public ePauseMessageType type = ePauseMessageType.NONE;

	public virtual bool GetIsValid()
	{
		return this.type != ePauseMessageType.NONE;
	}
}
