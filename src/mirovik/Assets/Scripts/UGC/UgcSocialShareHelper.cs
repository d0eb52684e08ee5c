/*
 * Builds the content for sharing a UGC creation: a localized caption plus a captured image. The
 * async method is a coroutine. It asks the share image generator to prepare the creation, yields
 * one frame at a time until the generator reports ready, then captures the image bytes. It appends
 * one content item to the caller's list, which is the only way the result is returned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class UgcSocialShareHelper
{
    const string DEBUG_LOCKED_SHARE_CAPTION_TEXT = "This image is oddly beautiful.";

    /// <summary>
    /// Must be run as a coroutine; the result is available in zResultSocialShareContent only after
    /// it finishes. It waits as long as the generator is not ready, with no time limit.
    /// </summary>
    public static IEnumerator BuildShareContentForUgcCreationAsync(IShareableUgcCreation zCreation, List<SocialShareContent> zResultSocialShareContent)
    {
        // create the caption
        string captionText = GenerateCaptionForUgcCreation(zCreation);

	    SingletonMonoBehaviour<UgcShareImageGenerator>.Instance.PrepareToCaptureCreation(zCreation);

	    while (!SingletonMonoBehaviour<UgcShareImageGenerator>.Instance.IsReadyForCapture)
	    {
		    yield return null;
	    }

	    // Captured only after IsReadyForCapture is true, so the bytes come from the prepared
	    // creation.
	    byte[] imageToShare = SingletonMonoBehaviour<UgcShareImageGenerator>.Instance.CaptureImage();
	    UgcCreationSocialShareContent shareContent = BuildShareContent(imageToShare, captionText);
        zResultSocialShareContent.Add(shareContent);
    }

    static UgcCreationSocialShareContent BuildShareContent(byte[] zImageToShare, string zCaptionText)
    {
        if (ShouldShareDummyContent)
        {
            zCaptionText = DEBUG_LOCKED_SHARE_CAPTION_TEXT;
            zImageToShare = UgcShareImageGenerator.CreateDummyImageToShare();
        }

        UgcCreationSocialShareContent result = new UgcCreationSocialShareContent(zImageToShare, zCaptionText);

        return result;
    }

    /// <summary>
    /// Any type other than WRITING gets the drawing caption id. The challenge must exist, since its
    /// data is dereferenced directly.
    /// </summary>
    static string GenerateCaptionForUgcCreation(IShareableUgcCreation zCreation)
    {
        string challengeTypeCaptionStringId = "ShareCreation_DrawingCaption";

        if (zCreation.ChallengeType == eUgcChallengeType.WRITING)
        {
            challengeTypeCaptionStringId = "ShareCreation_WritingCaption";
        }

        UGCChallengeData challengeData = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetChallenge(zCreation.ChallengeId);
        // GetDescription returns a string id, so it still has to be localised below.
        string descriptionStringId = challengeData.GetDescription();

        string localisedDescription = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText(descriptionStringId);
        string localisedChallengeTypeCaption = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText(challengeTypeCaptionStringId);
        string captionUrl = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText("ShareCreation_CaptionUrl");

        // The three localised parts are joined by DisplayTextHelper in the order description, type
        // caption, URL.
        string result = DisplayTextHelper.BuildShareCaptionString(localisedDescription, localisedChallengeTypeCaption, captionUrl);

        return result;
    }

    static bool ShouldShareDummyContent
    {
        get { return false; }
    }
}
