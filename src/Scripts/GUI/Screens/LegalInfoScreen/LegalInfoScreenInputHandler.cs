/*
 * Opens an external link chosen on the legal info screen. Each supported link type maps to a
 * localisation key, and the localised text for that key is used as the URL. An unsupported type
 * logs an error and leaves the URL empty, so no link opens.
 */
using UnityEngine;

public class LegalInfoScreenInputHandler : InputHandler
{
	public void HandleEvent(LegalInfoScreenOpenLinkEventArgs zE)
	{
		// Starts empty so the default case, or a key that localises to nothing, falls through to
		// the emptiness check and opens nothing.
		string url = string.Empty;
		switch (zE.linkType)
		{
		case LegalInfoScreenOpenLinkEventArgs.eLinkType.PRIVACY_POLICY:
			url = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText("PrivacyPolicyUrl");
			break;
		case LegalInfoScreenOpenLinkEventArgs.eLinkType.TERMS_OF_USE:
			url = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText("TermsOfUseUrl");
			break;
		case LegalInfoScreenOpenLinkEventArgs.eLinkType.MOBILE:
			url = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText("MobileLogoLink");
			break;
		case LegalInfoScreenOpenLinkEventArgs.eLinkType.DEVELOPER:
			url = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText("DeveloperLogoLink");
			break;
		default:
			Debug.LogError("Link Type is not supported: " + zE.linkType);
			break;
		}
		// Application.OpenURL is called only for a non-empty localised value.
		if (!string.IsNullOrEmpty(url))
		{
			Application.OpenURL(url);
		}
	}
}
