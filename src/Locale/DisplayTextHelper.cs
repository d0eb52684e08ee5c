/*
 * Builds localisation string IDs by joining fixed prefixes and suffixes with enum names or IDs,
 * and also builds share captions and returns a folder path. An enum joins as its name, so a value
 * named X gives CameraEffect_X_Name. A value with no name joins as its number, so 7 gives
 * CameraEffect_7_Name.
 */
using System.Collections.Generic;

public static class DisplayTextHelper
{
	private const string ANDROID_LOCAL_CREATION_FOLDER = "Pictures/Creations";

	public static string GetScreenTitleStringId(GuiScreenState zScreenState)
	{
		return "ScreenTitle_" + zScreenState.ScreenType;
	}

	public static string GetStringIdForCameraEffectName(eCameraEffect zCameraEffect)
	{
		return "CameraEffect_" + zCameraEffect + "_Name";
	}

	public static string GetJokerAddedText(bool zSingleJoker)
	{
		return zSingleJoker ? "JokerEarned_SingleJokerAdded" : "JokerEarned_MultipleJokersAdded";
	}

	public static string GetNumDrawingsToGoMessageStringId(int zRemainingDrawings)
	{
		// Zero or any negative count uses the none-to-go ID: 3 gives QuickDrawHolding_3ToGo, and 0
		// or -2 give QuickDrawHolding_NoneToGo.
		return zRemainingDrawings <= 0 ? "QuickDrawHolding_NoneToGo" : "QuickDrawHolding_" + zRemainingDrawings + "ToGo";
	}

	public static string GetStringIdForUgcChallengeName(string zChallengeId)
	{
		// A null challenge ID joins as empty text, giving UgcChallenge__Name.
		return "UgcChallenge_" + zChallengeId + "_Name";
	}

	public static string GetStringIdForUgcChallengeDescription(string zChallengeId)
	{
		return "UgcChallenge_" + zChallengeId + "_Description";
	}

	public static string GetStringIdForUgcChallengePhotoInstructions(string zChallengeId)
	{
		return "UgcChallenge_" + zChallengeId + "_PhotoInstructions";
	}

	public static string GetStringIdForPassItOnChallengeDescription(string zChallengeId)
	{
		return "UgcChallenge_" + zChallengeId + "_PassItOnDescription";
	}

	public static string GetStringIdForSubsequentPassItOnChallengeDescription(string zChallengeId)
	{
		return "UgcChallenge_" + zChallengeId + "_SubsequentPassItOnDescription";
	}

	/// <summary>
	/// Title and body IDs share one stem, so each message value needs both entries in the string
	/// tables.
	/// </summary>
	public static void GetStringIdsForDisconnectDisplayMessage(NetworkLibrary.eDisconnectDisplayMessage zMessage, out string zTitleStringId, out string zBodyStringId)
	{
		zTitleStringId = "Disconnected_" + zMessage + "_Title";
		zBodyStringId = "Disconnected_" + zMessage + "_Body";
	}

	public static void GetStringIdsForUgcDisabledDisplayMessage(eUgcEnabledState zUgcState, out string zTitleStringId, out string zBodyStringId)
	{
		zTitleStringId = "UgcDisabled_" + zUgcState + "_Title";
		zBodyStringId = "UgcDisabled_" + zUgcState + "_Body";
	}

	/// <summary>
	/// Parts join in the order caption type, description, URL, and null or empty parts are skipped.
	/// For example, a null caption type, description Hi and URL u give "Hi u". All three empty give
	/// an empty string.
	/// </summary>
	public static string BuildShareCaptionString(string zDescription, string zChallengeTypeCaption, string zCaptionUrl)
	{
		List<string> parts = new List<string>();
		foreach (string part in new string[] { zChallengeTypeCaption, zDescription, zCaptionUrl })
		{
			if (!string.IsNullOrEmpty(part))
			{
				parts.Add(part);
			}
		}
		return string.Join(" ", parts);
	}

	public static string GetAndroidLocalCreationFolderPath()
	{
		return ANDROID_LOCAL_CREATION_FOLDER;
	}
}
