/*
 * Holds the app version, state version and UTC save time that go out with saved state; only the
 * three private fields reach JSON. BeforeSerialisation refreshes them, keeping the previous
 * versions when VersionUtil has no instance.
 */
using System;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class AppStateSerialisationData
{
    [JsonProperty] private string appVersion;
    [JsonProperty] private string stateVersion;
    [JsonProperty] private string savedAt;

    public string AppVersion { get { return appVersion; } }
    public string StateVersion { get { return stateVersion; } }
    public string SavedAt { get { return savedAt; } }

    public void BeforeSerialisation()
    {
        if (VersionUtil.Instance != null)
        {
            appVersion = VersionUtil.AppVersion;
            stateVersion = VersionUtil.StateVersion;
        }
        savedAt = DateTime.UtcNow.ToString("o");
    }
}
