/// <summary>
/// String constants used as the custom_data_type of telemetry custom data. Each GestaltEvent
/// subclass constructor here assigns its matching constant, so the tag travels with the data. Each
/// value is the constant's name in snake_case; for example, ClientPs4Connectivity is
/// client_ps4_connectivity.
/// </summary>
public static class DataType
{
	public const string AutomatedTestResult = "automated_test_result";
	public const string ClientBatteryUsedInGame = "client_battery_used_in_game";
	public const string ClientChatMessage = "client_chat_message";
	public const string ClientClose = "client_close";
	public const string ClientConfirmedProfile = "client_confirmed_profile";
	public const string ClientFinishedDrawing = "client_finished_drawing";
	public const string ClientPartyGame = "client_party_game";
	public const string ClientPartyGameComplete = "client_party_game_complete";
	public const string ClientPassAndPlay = "client_pass_and_play";
	public const string ClientPermissionRequestResult = "client_permission_request_result";
	public const string ClientPhotoTaken = "client_photo_taken";
	public const string ClientPs4Connectivity = "client_ps4_connectivity";
	public const string ClientReconnectedToGame = "client_reconnected_to_game";
	public const string ClientSendCountFailedEvents = "client_send_count_failed_events";
	public const string ClientStart = "client_start";
	public const string ClientUGC = "client_ugc";
}
