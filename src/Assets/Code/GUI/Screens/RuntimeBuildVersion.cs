/*
 * Returns the trimmed first line of the RuntimeBuildVersion text resource, or an empty string when
 * that resource is missing.
 */
using UnityEngine;

public static class RuntimeBuildVersion
{
    private const string RUNTIME_BUILD_VERSION_RESOURCE = "RuntimeBuildVersion";

    public static string GetVersion()
    {
        TextAsset versionFile = Resources.Load<TextAsset>(RUNTIME_BUILD_VERSION_RESOURCE);
        return versionFile == null ? string.Empty : VersionUtil.ReadFirstLineFromFileContents(versionFile.text).Trim();
    }
}
