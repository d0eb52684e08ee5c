/*
 * Custom-data payloads for telemetry events. Each constructor sets custom_data_type, so every
 * instance carries its type tag from creation. Values travel in public fields, mostly as strings,
 * including battery use, dates and durations.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;

[Serializable]
public class GestaltEventAutomatedTestResult : GestaltCustomData
{
	public string test_result;
	public GestaltEventAutomatedTestResult()
	{
		custom_data_type = DataType.AutomatedTestResult;
	}
}
[Serializable]
public class GestaltEventClientBatteryUsageInGame : GestaltCustomData
{
	public string battery_used;
	public GestaltEventClientBatteryUsageInGame()
	{
		custom_data_type = DataType.ClientBatteryUsedInGame;
	}
}
[Serializable]
public class GestaltEventClientChatMessage : GestaltCustomData
{
	public string send_receive;
	public string message_type;
	/// <summary>
	/// An integer count, unlike the string fields elsewhere.
	/// </summary>
	public int count_similar_messages_sent;
	public GestaltEventClientChatMessage()
	{
		custom_data_type = DataType.ClientChatMessage;
	}
}
[Serializable]
public class GestaltEventClientClose : GestaltCustomData
{
	public string date_time;
	public string active_duration;
	public GestaltEventClientClose()
	{
		custom_data_type = DataType.ClientClose;
	}
}
