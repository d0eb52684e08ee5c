/*
 * Event data whose event_type is a class name minus a GestaltEvent prefix, so
 * GestaltEventClientStart gives ClientStart.
 */
using System;

[Serializable]
public class GestaltEventCodedAppEventData : GestaltEventData
{
	public string event_type = string.Empty;

	public void SetEventType(Type zCustomDataType)
	{
		string name = zCustomDataType.Name;
		event_type = name.StartsWith("GestaltEvent") ? name.Substring("GestaltEvent".Length) : name;
	}
}
