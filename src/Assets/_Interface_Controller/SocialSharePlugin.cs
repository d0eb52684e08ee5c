/*
 * Static front end for sharing a JPEG image with a caption. OpenShareDialogue fetches two
 * localised strings and forwards everything to the Android plugin. Completion comes back through
 * HandleShareCompleted, which the Android, dummy and receiver classes call, and is raised to
 * subscribers as OnShareCompleted.
 */
using UnityEngine;

public static class SocialSharePlugin 
{
	public delegate void ShareCompletedEventHandler(eCompletionResult zResult);

	public enum eCompletionResult
	{
		UNKNOWN = 0,
		ABORT,
		SUCCESS
	}
	
	public static event ShareCompletedEventHandler OnShareCompleted;
	
	public static void OpenShareDialogue(byte[] zImageJpegData, string zCaptionText, string zEmailSubjectText)
	{
		string pickerInstructions = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText("AndroidShareCreation_PickerInstructions");
		string failedToastMessage = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText("AndroidShareCreation_FailMessage");

		SocialSharePluginAndroid.OpenShareDialogue(zImageJpegData, zCaptionText, zEmailSubjectText, pickerInstructions, failedToastMessage);
	}
	
	public static void SetPopoverRect(Rect zRect, bool zOriginIsAtTop)
	{
	}
	
	/// <summary>
	/// With no subscribers the call does nothing.
	/// </summary>
	public static void HandleShareCompleted(eCompletionResult zResult)
	{
		if(OnShareCompleted != null)
		{
			OnShareCompleted(zResult);
		}
	}
}
