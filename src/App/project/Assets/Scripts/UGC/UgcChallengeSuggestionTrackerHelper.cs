/*
 * Rebuilds the ordered suggestion list for one challenge type. Every challenge of that type is
 * shuffled and paired with two values: how many completed creations use it and the latest
 * modification time, in seconds, among those creations. The list is then sorted so the least-used
 * challenges come first, with ties going to the one touched longest ago. Challenges that tie on
 * both values, such as unused ones with lastModified 0, can come out in any order.
 */
using System;
using System.Collections.Generic;

public static class UgcChallengeSuggestionTrackerHelper
{
    /// <summary>
    /// zChallengeInfos is cleared and refilled in place, so the caller's list object is kept.
    /// zCreations should hold only creations of zChallengeType, since both lookups match on
    /// challenge id alone.
    /// </summary>
    public static void RefreshChallengeInfoList(List<UgcCompleteCreationState> zCreations, List<UGCChallengeInfo> zChallengeInfos, eUgcChallengeType zChallengeType)
    {
        List<UGCChallengeData> allChallenges = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetAllChallengesOfType(zChallengeType);
        allChallenges.Shuffle();

        zChallengeInfos.Clear();

        foreach (UGCChallengeData challenge in allChallenges)
        {
            UGCChallengeInfo newChallengeInfo = new UGCChallengeInfo(challenge.appChallengeId);
            newChallengeInfo.numOccurrences = FindNumOccurrences(zCreations, challenge.appChallengeId);
            newChallengeInfo.lastModified = FindLastModified(zCreations, challenge.appChallengeId);
            zChallengeInfos.Add(newChallengeInfo);
        }
        // The sort runs after every challenge has been added, so the order depends only on the
        // counts and times gathered above.
        zChallengeInfos.Sort(SortByOccuranceAndMod);
    }

    static int FindNumOccurrences(List<UgcCompleteCreationState> zCreations, string zChallengeId)
    {
        // Counts every creation whose ChallengeId matches, including duplicates of the same
        // challenge.
        return zCreations.CountOccurrences(p => p.ChallengeId == zChallengeId);
    }

    /// <summary>
    /// Returns 0 when no creation uses the challenge, so unused challenges sort before any used one
    /// with the same count. For example, creations at 100 and 250 seconds give 250.
    /// </summary>
    static long FindLastModified(List<UgcCompleteCreationState> zCreations, string zChallengeId)
    {
        long lastModified = 0;
        foreach (UgcCompleteCreationState c in zCreations)
        {
            if (c.ChallengeId == zChallengeId)
            {
                long thisCLastModified = UGCDateTime.TotalSeconds(c.LastModified);
                if (thisCLastModified > lastModified)
                {
                    lastModified = thisCLastModified;
                }
            }
        }
        return lastModified;
    }

    static void SeparateScenarios(List<UGCChallengeInfo> zAllChallenges)
    {
        for (int i = 0; i < zAllChallenges.Count; i++)
        {
            UGCChallengeData thisChallenge = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetChallenge(zAllChallenges[i].ChallengeId);
            if (i < zAllChallenges.Count - 1)
            {
                UGCChallengeData nextChallenge = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetChallenge(zAllChallenges[i + 1].ChallengeId);
                if (nextChallenge.Scenario == thisChallenge.Scenario)
                {
                    UGCChallengeInfo nextInfo = zAllChallenges[i + 1];
                    int targetIndex = i + 2;
                    if (targetIndex >= zAllChallenges.Count)
                    {
                        targetIndex = 0;
                    }
                    UGCChallengeInfo swappingInfo = zAllChallenges[targetIndex];

                    zAllChallenges[i + 1] = swappingInfo;
                    zAllChallenges[targetIndex] = nextInfo;
                }
            }
        }
    }

    /// <summary>
    /// Comparison for List.Sort: fewer uses first, and on equal counts the older lastModified
    /// first. For example, (2 uses, 500) sorts before (2 uses, 900), and both sort after (1 use,
    /// 9999).
    /// </summary>
    static int SortByOccuranceAndMod(UGCChallengeInfo zA, UGCChallengeInfo zB)
    {
        if (zA.numOccurrences == zB.numOccurrences)
        {
            return zA.lastModified.CompareTo(zB.lastModified);
        }
        return zA.numOccurrences.CompareTo(zB.numOccurrences);
    }
}
