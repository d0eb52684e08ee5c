/*
 * Sorts a request into one battery-check category by testing its runtime type against fixed sets
 * of request classes. CheckRequestType runs the checks in a set order and returns the first match,
 * or NONE (9999) when nothing matches. The private predicates keep no state and use only type
 * tests.
 */
using UnityEngine;

public static class DebugBatteryLevelRequestHelper
{
	public enum eBatteryRequestCheckType
	{
		TAKE_PHOTO,
		CHANGE_SCREEN,
		SEND_IMAGE_TO_SERVER,
		RECEIVE_IMAGE_FROM_SERVER,
		SEND_MESSAGE_TO_SERVER,
		RECEIVE_MESSAGE_FROM_SERVER,
		CHANGE_CAMERA,
		NONE = 9999
	}

	public static DebugBatteryLevelRequestHelper.eBatteryRequestCheckType CheckRequestType(global::Request zR)
	{
		// The order decides overlaps. PartyGameImageResourceStorageRequest is in both the
		// receive-image and send-message sets, and comes out as RECEIVE_IMAGE_FROM_SERVER.
		// CameraUsePicRequest is in both send sets and comes out as SEND_IMAGE_TO_SERVER.
		if (DebugBatteryLevelRequestHelper.CheckRequestForChangeScreen(zR))
		{
			return DebugBatteryLevelRequestHelper.eBatteryRequestCheckType.CHANGE_SCREEN;
		}
		if (DebugBatteryLevelRequestHelper.CheckRequestForReceiveImageFromServer(zR))
		{
			return DebugBatteryLevelRequestHelper.eBatteryRequestCheckType.RECEIVE_IMAGE_FROM_SERVER;
		}
		// Runs before the send checks, so any request deriving from ConsoleConnectivityRequest is
		// classed as received, even if its type is also listed among the send types.
		if (DebugBatteryLevelRequestHelper.CheckRequestForReceiveMessageFromServer(zR))
		{
			return DebugBatteryLevelRequestHelper.eBatteryRequestCheckType.RECEIVE_MESSAGE_FROM_SERVER;
		}
		if (DebugBatteryLevelRequestHelper.CheckRequestForSendImageToServer(zR))
		{
			return DebugBatteryLevelRequestHelper.eBatteryRequestCheckType.SEND_IMAGE_TO_SERVER;
		}
		if (DebugBatteryLevelRequestHelper.CheckRequestForSendMessageToServer(zR))
		{
			return DebugBatteryLevelRequestHelper.eBatteryRequestCheckType.SEND_MESSAGE_TO_SERVER;
		}
		if (DebugBatteryLevelRequestHelper.CheckRequestForTakePhoto(zR))
		{
			return DebugBatteryLevelRequestHelper.eBatteryRequestCheckType.TAKE_PHOTO;
		}
		return DebugBatteryLevelRequestHelper.eBatteryRequestCheckType.NONE;
	}

	private static bool CheckRequestForTakePhoto(global::Request zR)
	{
		return zR is CameraTakePictureRequest;
	}

	private static bool CheckRequestForChangeScreen(global::Request zR)
	{
		// Only the end of an outro transition counts as a screen change.
		return zR is GUIEndOutroTransitionRequest;
	}

	private static bool CheckRequestForSendImageToServer(global::Request zR)
	{
		return zR is ConsoleConnectivitySendInformationStringRequest || zR is ConsoleConnectivitySendJokerRequest || zR is ConsoleConnectivitySendDeviceInfoDirectCommandRequest || zR is CameraUsePicRequest || zR is PartyGameDrawingScreenCompleteFlowRequest || zR is PartyGameSendDrawingRequest || zR is PartyGameSendMimicPhotoRequest || zR is PartyGameSendQuickDrawPhotoRequest;
	}

	private static bool CheckRequestForSendMessageToServer(global::Request zR)
	{
		return zR is PartyGameUpdateGameSessionIdRequest || zR is CameraUsePicRequest || zR is ChatLogSendTextMessageRequest || zR is ConsoleConnectivityActionRequest || zR is ConsoleConnectivitySendInformationStringRequest || zR is ConsoleConnectivitySendJokerRequest || zR is ConsoleConnectivitySendDeviceInfoDirectCommandRequest || zR is ConsoleConnectivityDisconnectRequest || zR is PartyGameTextEntryScreenCompleteFlowRequest || zR is PartyGameImageResourceStorageRequest || zR is PartyGameResourceRequirementsRequest || zR is PartyGameProfileSendToServerRequest || zR is PartyGameUpdateGameSessionIdRequest;
	}

	private static bool CheckRequestForReceiveImageFromServer(global::Request zR)
	{
		return zR is PartyGameImageResourceStorageRequest;
	}

	private static bool CheckRequestForReceiveMessageFromServer(global::Request zR)
	{
		// The is test also matches every subclass of ConsoleConnectivityRequest.
		return zR is ConsoleConnectivityRequest;
	}
}
