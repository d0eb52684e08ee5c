/*
 * Turns legal info button clicks into events. Awake wires each of the four shared link buttons to
 * its own handler. Each handler raises a LegalInfoScreenOpenLinkEventArgs carrying the matching
 * link type through the relayer's user input event.
 */
using UnityEngine;
public class LegalInfoScreenUserInputRelayer : GuiUserInputRelayer<LegalInfoScreenDeviceSpecificUserInputs, LegalInfoScreenSharedUserInputs>
{
    protected void Awake()
    {
        RegisterHandlers();
    }

    private void RegisterHandlers()
    {
        // SharedInputs has to be populated by Awake, since all four buttons are read and
        // registered there.
        LegalInfoScreenSharedUserInputs sharedInputs = SharedInputs;

        sharedInputs.developerLogoLink.ButtonClickedEvent.RegisterListener(HandleDeveloperLinkClicked);
        sharedInputs.mobileLogoLink.ButtonClickedEvent.RegisterListener(HandleMobileLinkClicked);
        sharedInputs.privacyPolicyLink.ButtonClickedEvent.RegisterListener(HandlePrivacyPolicyButtonClicked);
        sharedInputs.termsOfUseLink.ButtonClickedEvent.RegisterListener(HandleTermsOfUseButtonClicked);
    }

    private void HandleDeveloperLinkClicked()
    {
        userInputEvent.Trigger(new LegalInfoScreenOpenLinkEventArgs(LegalInfoScreenOpenLinkEventArgs.eLinkType.DEVELOPER));
    }

    private void HandleMobileLinkClicked()
    {
        userInputEvent.Trigger(new LegalInfoScreenOpenLinkEventArgs(LegalInfoScreenOpenLinkEventArgs.eLinkType.MOBILE));
    }

    private void HandlePrivacyPolicyButtonClicked()
    {
        userInputEvent.Trigger(new LegalInfoScreenOpenLinkEventArgs(LegalInfoScreenOpenLinkEventArgs.eLinkType.PRIVACY_POLICY));
    }

    private void HandleTermsOfUseButtonClicked()
    {
        userInputEvent.Trigger(new LegalInfoScreenOpenLinkEventArgs(LegalInfoScreenOpenLinkEventArgs.eLinkType.TERMS_OF_USE));
    }
}
