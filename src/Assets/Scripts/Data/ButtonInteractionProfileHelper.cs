/*
 * Serves button interaction profiles parsed from a JSON text asset in Resources, loading it on
 * first use and caching the list for the rest of the session. A name not in the list gets a new
 * default profile with a PRESSED and a TOGGLE transition. That profile is added to the cache, so
 * later calls return the same object and GetProfileInfoList then includes it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ButtonInteractionProfileHelper
{
    private const string PROFILES_RESOURCE_PATH = "ButtonInteractionProfiles";

    [Serializable]
    private class ProfileList
    {
        public List<ButtonInteractionProfileData> profiles = new List<ButtonInteractionProfileData>();
    }

    private static List<ButtonInteractionProfileData> profiles;

    private static List<ButtonInteractionProfileData> Profiles
    {
        get
        {
            // A missing asset or a JSON without a profiles array leaves an empty list, so loading
            // is not retried later.
            if (profiles == null)
            {
                TextAsset data = Resources.Load<TextAsset>(PROFILES_RESOURCE_PATH);
                ProfileList list = data != null ? JsonUtility.FromJson<ProfileList>(data.text) : null;
                profiles = list != null && list.profiles != null ? list.profiles : new List<ButtonInteractionProfileData>();
            }
            return profiles;
        }
    }

    public static List<ProfileInfo> GetProfileInfoList()
    {
        List<ProfileInfo> result = new List<ProfileInfo>();
        foreach (ButtonInteractionProfileData profile in Profiles)
        {
            result.Add(new ProfileInfo(profile.name));
        }
        return result;
    }

    public static ButtonInteractionProfileData GetProfile(string zName)
    {
        // With duplicate names, Find returns the first match.
        ButtonInteractionProfileData profile = Profiles.Find(p => p.name == zName);
        if (profile == null)
        {
            profile = new ButtonInteractionProfileData();
            profile.name = zName;
            profile.transitionList.Add(new TransitionData(TransitionData.eTransitionType.PRESSED));
            profile.transitionList.Add(new TransitionData(TransitionData.eTransitionType.TOGGLE));
            Profiles.Add(profile);
        }
        return profile;
    }
}
