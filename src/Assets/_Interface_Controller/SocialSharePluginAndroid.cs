/*
 * Shares an image with a caption and subject by calling a static Java method through an
 * AndroidPluginInterface that is created on first use. On any platform other than Android it
 * reports ABORT immediately through SocialSharePlugin.HandleShareCompleted.
 */
using UnityEngine;

public static class SocialSharePluginAndroid
{
	private const string JAVA_INTERFACE_CLASS = "com.weltetra.iwyksigparty.socialshareplugin.UnityInterface";

	private static AndroidPluginInterface androidPluginInterface = null;
	
	public static void OpenShareDialogue(byte[] zImageData, string zCaptionText, string zEmailSubjectText, string zPickerInstructions, string zFailedToastMessage)
	{
		bool success = false;
		if(Application.platform == RuntimePlatform.Android)
		{
			EnsureAndroidInterfaceEstablished();
			// The arguments go to ShareImageWithCaption by position: main activity first, then
			// image bytes, caption, subject, picker text and toast text.
			object[] arguments = new object[] {	androidPluginInterface.MainActivity,
												zImageData,
												zCaptionText,
												zEmailSubjectText,
												zPickerInstructions,
												zFailedToastMessage };
			androidPluginInterface.CallStatic("ShareImageWithCaption", arguments);
			// This only records that the Java call was made, so the ABORT report below is skipped.
			success = true;
		}
		
		if(!success)
		{
			SocialSharePlugin.HandleShareCompleted(SocialSharePlugin.eCompletionResult.ABORT);
		}
	}
	
	/// <summary>
	/// Builds the interface once and reuses it on every later share.
	/// </summary>
	private static void EnsureAndroidInterfaceEstablished()
	{
		if(androidPluginInterface == null)
		{
			androidPluginInterface = new AndroidPluginInterface(JAVA_INTERFACE_CLASS);
		}
	}

}
