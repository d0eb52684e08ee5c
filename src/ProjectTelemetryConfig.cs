/*
 * Every value is read once, when the class is first used, so changing an environment variable
 * afterwards has no effect. The development URL, key and secret always equal the master ones.
 */
using System;

// Telemetry settings. The server is a setting: APP_TELEMETRY_URL (sending is on only when it is set),
// with a server on this machine as the default address.
public static class ProjectTelemetryConfig
{
	public static readonly string urlMaster = Setting("APP_TELEMETRY_URL", "http://127.0.0.1:8090/telemetry");
	public static readonly string urlDevelopment = urlMaster;
	/// <summary>
	/// Checks the raw variable, not Setting, so falling back to the default URL leaves this false,
	/// and an empty value counts as unset.
	/// </summary>
	public static readonly bool enabled = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("APP_TELEMETRY_URL"));
	/// <summary>
	/// Only the exact text 1 turns verbose logging on; values such as true or yes leave it off.
	/// </summary>
	public static readonly bool logVerbose = Setting("APP_TELEMETRY_VERBOSE", "0") == "1";

	public static readonly string apiKeyMaster = Setting("APP_TELEMETRY_API_KEY", "local");
	public static readonly string apiKeyDevelopment = apiKeyMaster;
	public static readonly string secretMaster = Setting("APP_TELEMETRY_SECRET", "local");
	public static readonly string secretDevelopment = secretMaster;

	public const string titleIDMaster = "party-app";
	public const string titleIDBeta = "party-app-beta";
	public const string titleIDDevelopment = "party-app-dev";
	public const string gameID = "party-app";
	public const string schemaID = "gestalt-client-1";

	public const string contentType = "application/json";
	public const string contentEncodingGZip = "gzip";
	public const bool gzipCompress = true;
	public const int gzipBufferSizeBytes = 65536;
	public const int maxUncompressedSizeBytes = 65536;
	public const float errorCooldownSec = 10f;

	/// <summary>
	/// Missing and empty variables both give zDefault; for example, APP_TELEMETRY_VERBOSE set to an
	/// empty string reads as 0.
	/// </summary>
	private static string Setting(string zName, string zDefault)
	{
		string value = Environment.GetEnvironmentVariable(zName);
		return string.IsNullOrEmpty(value) ? zDefault : value;
	}
}
