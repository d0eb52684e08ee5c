/*
 * Handles debug requests: it advances the battery query timer by frame time, sets the profile UGC
 * scenario and type to use when skipping, and switches the app's language from a combined
 * language-and-region value.
 */
using UnityEngine;

public class DebugRequestProcessor : RequestProcessor
{
    public DebugRequestProcessor()
    {
    }
    public void ProcessRequest(UpdateBatteryTimerRequest zR)
    {
        // Time.deltaTime is the last frame's duration in seconds, so each call advances the timer
        // by one frame's time; the battery overlay handler resets it.
        SystemInterface.DebugAppController.UpdateBatteryQueryTimer( Time.deltaTime );
    }
    
    public void ProcessRequest(DebugUgcScenarioRequest zR)
    {
        SystemInterface.PartyGameController.SetSkipProfileUgcScenario( zR.Scenario );
    }
    
    public void ProcessRequest(DebugUgcTypeRequest zR)
    {
        SystemInterface.PartyGameController.SetSkipProfileUgcType( zR.Type );
    }

    public void ProcessRequest(DebugSetLocalisationRequest zR)
    {
        string aLanguageCode = string.Empty;
        string aCountryCode = string.Empty;
        // Splits LanguageAndRegion into separate language and country codes, which SetLanguage
        // then takes.
        DeviceInfoPlugin.ExtractLanguageCode(zR.LanguageAndRegion, out aLanguageCode, out aCountryCode);
        
        SingletonMonoBehaviour<LocalisationManager>.Instance.SetLanguage(aLanguageCode, aCountryCode);
    }
}
