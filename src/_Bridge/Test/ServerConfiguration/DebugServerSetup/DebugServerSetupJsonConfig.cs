/*
 * Wraps a setup view config with a last-modified text for saving as JSON; the empty constructor
 * lets the deserializer create it.
 */
using System;
using UnityEngine;

[Serializable]
public class DebugServerSetupJsonConfig
{
    public DebugServerSetupJsonConfig()
    {

    }

    public DebugServerSetupJsonConfig(DateTime zLastModified, DebugConsoleConnectivitySetupViewConfig zViewConfig)
    {
        // Day, month and year are dash-separated; hour, minute and second follow with no
        // separators between them.
        lastModified = zLastModified.Day + "-" + zLastModified.Month + "-" + zLastModified.Year + "-" +
                       zLastModified.Hour + zLastModified.Minute + zLastModified.Second;
        viewConfig = zViewConfig;
    }

    [SerializeField]
    public DebugConsoleConnectivitySetupViewConfig viewConfig { get; set; }

    [SerializeField]
    public string lastModified { get; set; }
}
