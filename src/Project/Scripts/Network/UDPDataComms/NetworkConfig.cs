/*
 * Holds the network tuning values as static fields of NetworkConfig, plus a small
 * resource-requirement enum. Fields declared static but not const can be changed at runtime. The
 * const timeouts are compile-time constants that are copied into whatever code uses them.
 * GetConfigInfoLogString reads the current values and joins them into one underscore-separated
 * string. It picks the UDP set or the socket set depending on UDPEnable.
 */
using System;
using System.Linq;
using System.Text;


public class ResourceRequirements
{
	public enum Requirement
	{
		/// <summary>
		/// Set to 0 explicitly so default(Requirement) is NoRequirement; the other two follow as 1
		/// and 2.
		/// </summary>
		NoRequirement = 0,
		Required,
		SafeToUnload,
	}
}


public class NetworkConfig
{
	public static bool debugDisplay = false;

	// General Configuration.
	public static float noReceiveDisconnectTimeSec = 3600f;
	public const float standardTimeoutSec = 30f;
	public const float contentSendTimeoutSec = 10f; // For sending big files.
	public const float contentReceiveTimeoutSec = 10f; // For receiving big files.


	// Old Socket Communication Configuration.
	public static float heartbeatSendFrequencySec = 5f;
	/// <summary>
	/// A delegate field, so callers can swap in another logger at runtime.
	/// </summary>
	public static System.Action< object > socketExceptionLog = ProjectNetworkHelpers.LogError;
	public static int pollTimeMicrosec = 100;


	// Main UDP Enable.
	public static bool UDPEnable = true;
	public static bool UDPLogging = true;
	public static bool UDPLoggingVerbose = false;

	// Main UDP Configuration.
	public static int UDPBufferSizeBytes = 1024;
	/// <summary>
	/// Evaluated once when the type initialises: 1024 - (8+8+4+1+1) = 1002. Changing
	/// UDPBufferSizeBytes later does not update it, and it must stay declared below the buffer size
	/// so that value is already set.
	/// </summary>
	public static int UDPDataSizeBytes = UDPBufferSizeBytes - ( 8 + 8 + 4 + 1 + 1 );
	public static int UDPReceiveTimeoutMS = 3000; // Kill partially sent buffers after this prob ~just needs to be higher ping other packet parts.
	public static int UDPReceiveNumCompleteBuffers = 16;
	public static float UDPAcknowledgeInitialTimeoutSec = 0.5f;
	public static float UDPAcknowledgeSuccessAdd = 0f;
	public static float UDPAcknowledgeFailureMultiply = 1f;
	public static float UDPAcknowledgeMax = 2f;
	public static float UDPAcknowledgeMin = 0.5f;
	public static int UDPReceiveSocketBufferSize = 65536;
	public static int UDPSendSocketBufferSize = 65536;
	public static float UDPPartReceiveInitialTimeoutSec = 2f;
	public static float UDPPartReceiveSuccessAdd = 0f;
	public static float UDPPartReceiveFailureMultiply = 1f;
	public static float UDPPartReceiveMax = 5f;
	public static float UDPPartReceiveMin = 0.4f;
	public static int UDPClientSendStartPort = 9066;
	public static int UDPServerSendStartPort = 9060;
	public static float UDPSendCooldownInitialSec = 0.1f;
	public static float UDPSendCooldownSuccessAdd = -0.1f;
	public static float UDPSendCooldownFailureMultiply = 2f;
	public static float UDPSendCooldownMax = 0.5f;
	public static float UDPSendCooldownMin = 0.1f;
	public static float UDPUnclaimedReceiveAbandonTimeSec = 2f;
	public static int UDPReceiveNumPartBuffers = 128;
	public static int UDPSendNumPartBuffers = 64;



	// Broadcast Enable.
	public static bool UDPBroadcastEnable = true;
	public static bool UDPBroadcastLogging = true;
	public static bool UDPBroadcastLoggingVerbose = true;

	// Broadcast Configuration (the rest is duplicated).
	public static int UDPBroadcastBufferSizeBytes = 2048;
	/// <summary>
	/// Subtracts four more bytes than the main UDP sum: 2048 - 26 = 2022, also fixed at type
	/// initialisation.
	/// </summary>
	public static int UDPBroadcastDataSizeBytes = UDPBroadcastBufferSizeBytes - ( 8 + 8 + 4 + 1 + 1 + 4 );
	public static int UDPBroadcastReceiveTimeoutMS = 3000; // Kill partially sent buffers after this prob ~just needs to be higher ping other packet parts.
	public static float UDPBroadcastAcknowledgeTimeoutSec = 1f;
	public static int UDPBroadcastReceiveNumCompleteBuffers = 32;
	public static float UDPBroadcastPartReceiveTimeoutSec = 5f;
	public static int UDPBroadcastPort = 9070;
	public static int UDPBroadcastAckPort = 9071;
	public static float UDPBroadcastSendCooldownSec = 0.05f;
	public static float UDPBroadcastUnclaimedReceiveAbandonTimeSec = 2f;
	public static int UDPBroadcastReceiveNumPartBuffers = 32;
	public static int UDPBroadcastReceiveNumAckSendBuffers = 16;
	public static int UDPBroadcastSendNumPartBuffers = 64;
	public static int UDPBroadcastSendNumAckReceiveBuffers = 128;


	// New Connection Testing.
	public static float ConnectionDeathTime = 17f;
	public static float ConnectionHeartbeatFrequency = 1f;
	
	
	/// <summary>
	/// Builds a one-line summary of the settings in effect; the broadcast and connection-testing
	/// values are in neither branch.
	/// </summary>
	public static string GetConfigInfoLogString()
	{
		StringBuilder sb = new StringBuilder();

		// UDPEnable picks which group of values is written, so the same call logs differently
		// after that flag changes.
		if ( UDPEnable )
		{
			// The prefix is followed directly by the first value with no separator, and every
			// value gets a trailing "_". With defaults it starts
			// "UDPDataComms3600_30_10_10_1024_".
			sb
				.Append( "UDPDataComms" )
				.Append( noReceiveDisconnectTimeSec )
				.Append( "_" )
				.Append( standardTimeoutSec )
				.Append( "_" )
				.Append( contentSendTimeoutSec )
				.Append( "_" )
				.Append( contentReceiveTimeoutSec )
				.Append( "_" )
				.Append( UDPBufferSizeBytes )
				.Append( "_" )
				.Append( UDPReceiveTimeoutMS )
				.Append( "_" )
				.Append( UDPReceiveNumCompleteBuffers )
				.Append( "_" )
				.Append( UDPAcknowledgeInitialTimeoutSec )
				.Append( "_" )
				.Append( UDPAcknowledgeSuccessAdd )
				.Append( "_" )
				.Append( UDPAcknowledgeFailureMultiply )
				.Append( "_" )
				.Append( UDPAcknowledgeMax )
				.Append( "_" )
				.Append( UDPAcknowledgeMin )
				.Append( "_" )
				.Append( UDPReceiveSocketBufferSize )
				.Append( "_" )
				.Append( UDPSendSocketBufferSize )
				.Append( "_" )
				.Append( UDPPartReceiveInitialTimeoutSec )
				.Append( "_" )
				.Append( UDPPartReceiveSuccessAdd )
				.Append( "_" )
				.Append( UDPPartReceiveFailureMultiply )
				.Append( "_" )
				.Append( UDPPartReceiveMax )
				.Append( "_" )
				.Append( UDPPartReceiveMin )
				.Append( "_" )
				.Append( UDPSendCooldownInitialSec )
				.Append( "_" )
				.Append( UDPSendCooldownSuccessAdd )
				.Append( "_" )
				.Append( UDPSendCooldownFailureMultiply )
				.Append( "_" )
				.Append( UDPSendCooldownMax )
				.Append( "_" )
				.Append( UDPSendCooldownMin )
				.Append( "_" )
				.Append( UDPUnclaimedReceiveAbandonTimeSec )
				.Append( "_" )
				.Append( UDPReceiveNumPartBuffers )
				.Append( "_" )
				.Append( UDPSendNumPartBuffers )
				.Append( "_" );
		}
		else
		{
			// The socket branch writes a shorter list that includes heartbeatSendFrequencySec,
			// which the UDP branch leaves out.
			sb
				.Append( "SocketDataComms" )
				.Append( noReceiveDisconnectTimeSec )
				.Append( "_" )
				.Append( heartbeatSendFrequencySec )
				.Append( "_" )
				.Append( standardTimeoutSec )
				.Append( "_" )
				.Append( contentSendTimeoutSec )
				.Append( "_" )
				.Append( contentReceiveTimeoutSec )
				.Append( "_" )
				.Append( pollTimeMicrosec )
				.Append( "_" )
				.Append( pollTimeMicrosec )
				.Append( "_" );
		}

		// Float values are formatted with the current culture, so 0.5 may appear as "0,5" on some
		// systems.
		return sb.ToString();
	}
}
