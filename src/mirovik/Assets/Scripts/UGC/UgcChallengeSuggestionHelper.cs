/*
 * Hands out challenge suggestions one at a time for each challenge type. A static tracker per type
 * keeps a list built by UgcChallengeSuggestionTrackerHelper and an index into it. Before
 * answering, a tracker rebuilds its list in any of these cases: on the first call, when the number
 * of completed creations of its type has changed, when the list is empty, when a shelved creation
 * of its type has gone since the last rebuild, or when the index has reached the last entry.
 * MoveToNextChallenge resets the index to 0 after a rebuild and otherwise steps forward by one.
 */
using System.Collections.Generic;

public static class UgcChallengeSuggestionHelper
{
    /// <summary>
    /// Static, so suggestion order and position last as long as the class is loaded and are shared
    /// by all callers.
    /// </summary>
    static UgcChallengeSuggestionTracker drawingChallengeTracker = new UgcChallengeSuggestionTracker(eUgcChallengeType.DRAWING);
    static UgcChallengeSuggestionTracker writingChallengeTracker = new UgcChallengeSuggestionTracker(eUgcChallengeType.WRITING);

    /// <summary>
    /// Returns null for types other than DRAWING and WRITING, after logging the error.
    /// </summary>
    public static UGCChallengeInfo MoveToNextChallenge(eUgcChallengeType zChallengeType)
    {
        switch (zChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                return drawingChallengeTracker.MoveToNextChallenge();
            case eUgcChallengeType.WRITING:
                return writingChallengeTracker.MoveToNextChallenge();
            default:
                zChallengeType.LogUnhandledError();
                return null;
        }
        
    }

    /// <summary>
    /// Like MoveToNextChallenge but does not advance: it returns entry 0 of the tracker's current
    /// list.
    /// </summary>
    public static UGCChallengeInfo GetFirstChallengeOfType(eUgcChallengeType zChallengeType)
    {
        switch (zChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                return drawingChallengeTracker.GetFirstSuggestion();
            case eUgcChallengeType.WRITING:
                return writingChallengeTracker.GetFirstSuggestion();
            default:
                zChallengeType.LogUnhandledError();
                return null;
        }
    }
}


public class UgcChallengeSuggestionTracker
{
	/// <summary>
	/// Index of the suggestion returned last; it starts at 0.
	/// </summary>
	int currentChallengeIndex;
	/// <summary>
	/// Null until the first rebuild, which forces the first check of any kind to rebuild.
	/// </summary>
	int? numCompleteCreationsOfMatchingTypeLastCheck = null;
    /// <summary>
    /// Whether a shelved creation of this type existed at the last rebuild; null before the first
    /// rebuild.
    /// </summary>
    bool? workInProgressExistedLastCheck = null;

    eUgcChallengeType challengeType;
    /// <summary>
    /// Refilled in place by the helper on each rebuild, never replaced.
    /// </summary>
    List<UGCChallengeInfo> challengeInfoList = new List<UGCChallengeInfo>();

    public UgcChallengeSuggestionTracker(eUgcChallengeType zChallengeType)
    {
        challengeType = zChallengeType;
    }

    /// <summary>
    /// It may rebuild the list but leaves currentChallengeIndex unchanged. If the type has no
    /// challenges, indexing entry 0 throws.
    /// </summary>
    public UGCChallengeInfo GetFirstSuggestion()
    {
        CheckChallengeInfoRefresh();
        return challengeInfoList[0];
    }

    /// <summary>
    /// Trace with three challenges: the first call rebuilds and returns entry 0, the next two
    /// return entries 1 and 2, and the one after that sees the last index, rebuilds and returns
    /// entry 0 of the new order.
    /// </summary>
    public UGCChallengeInfo MoveToNextChallenge()
    {
        bool listWasRebuilt = CheckChallengeInfoRefresh();

        if (listWasRebuilt)
        {
            currentChallengeIndex = 0;
        }
        else
        {
            currentChallengeIndex++;
            if (currentChallengeIndex >= challengeInfoList.Count)
            {
                currentChallengeIndex = 0;
            }
        }

        return challengeInfoList[currentChallengeIndex];
    }

    bool CheckChallengeInfoRefresh()
    {
        // Copied into a new list so the helper and the count below work on one fixed snapshot.
        List<UgcCompleteCreationState> completeCreations = new List<UgcCompleteCreationState>(SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetCompleteCreationsOfType(challengeType));

        if (ShouldRefreshChallengeInfoList(completeCreations.Count))
        {
            UgcChallengeSuggestionTrackerHelper.RefreshChallengeInfoList(completeCreations, challengeInfoList, challengeType);
            
            // Both values are recorded only when a rebuild happens, so later checks compare
            // against the state at the last rebuild.
            numCompleteCreationsOfMatchingTypeLastCheck = completeCreations.Count;
            workInProgressExistedLastCheck = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations.HasAShelvedCreationOfType(challengeType);
            return true;
        }
	    return false;
	}
    
    bool ShouldRefreshChallengeInfoList(int zNumCompleteCreationsOfMatchingType)
    {
        // Used so the nullable comparison below is true only when the stored value is true, not
        // when it is false or null.
        bool builtTrue = true;
        
        // if we haven't initialised at all refresh
        if (numCompleteCreationsOfMatchingTypeLastCheck.HasValue == false ||
            numCompleteCreationsOfMatchingTypeLastCheck.Value != zNumCompleteCreationsOfMatchingType)
        {
            return true;
        }

        // if our list is empty we've not built a challenge suggestions list yet
        if (challengeInfoList.Count == 0)
        {
            return true;
        }

        // if a shelved creation has disappeared, that would change what we consider to be "complete" creation
        if (workInProgressExistedLastCheck.HasValue == false
            || (workInProgressExistedLastCheck == builtTrue
                && !SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations.HasAShelvedCreationOfType(challengeType)))
        {
            return true;
        }

        // if we're on the last challenge, reshuffle the deck
        if (currentChallengeIndex >= challengeInfoList.Count - 1)
        {
            // For example, with five entries, index 4 triggers a rebuild before the next
            // suggestion is handed out.
            return true;
        }

        return false;
    }

}
