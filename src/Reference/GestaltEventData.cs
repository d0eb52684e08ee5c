/*
 * Base event data; Serialize passes this object to GestaltEventSerialize.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class GestaltEventData
{
	public Dictionary<string, object> Serialize()
	{
		return GestaltEventSerialize.Serialize(this);
	}
}
