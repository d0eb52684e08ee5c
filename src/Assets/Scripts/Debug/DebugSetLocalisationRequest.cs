/*
 * A debug request carrying a language-and-region string, fixed at construction and delivered to
 * the debug processor's overload for this type.
 */
using UnityEngine;

public class DebugSetLocalisationRequest : DebugRequest
{
    public DebugSetLocalisationRequest(string zLanguageAndRegion)
    {
        LanguageAndRegion = zLanguageAndRegion;
    }

    public string LanguageAndRegion { get; private set; }

    public override void PerformProcessorHandshake(DebugRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
