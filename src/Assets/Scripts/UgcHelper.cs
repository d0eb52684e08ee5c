/*
 * Helpers over the saved UGC state. They check whether a guid string is usable, with the text form
 * of Guid.Empty cached, and report whether any drawing or writing creation was modified after the
 * picker was last opened. They also reject writing text that still matches the localised default,
 * decide whether an active creation should be shelved, and pull the complete creations out of
 * StateManager's UGCState, filtered by selection type and scenario and sorted newest first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;

public static class UgcHelper
{
    /// <summary>
    /// Validates a guid (checks not null or empty) using the static emptyGuid as a cache
    /// as emptyGuid calculates once per instance
    /// </summary>
    /// <param name="zUgcGuid">Ugc guid.</param>
    public static bool IsUgcGuidValid(string zUgcGuid)
    {
        // Only null, an empty string and the exact cached text of Guid.Empty are rejected, so any
        // other string passes, even one that is not a guid at all.
        if(string.IsNullOrEmpty(zUgcGuid) || zUgcGuid == EmptyGuid)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Static, so all callers share one cached string; null means it has not been built yet, and
    /// the first read of EmptyGuid fills it.
    /// </summary>
    private static string emptyGuid = null;
    public static string EmptyGuid
    {
        get
        {
            if(emptyGuid == null)
            {
                // Guid.ToString() with no format gives the hyphenated form, so an empty guid
                // stored with braces or without hyphens would not match and would count as valid.
                Guid guid = Guid.Empty;
                emptyGuid = guid.ToString();
            }

            return emptyGuid;
        }
    }

    /// <summary>
    /// True when at least one drawing or one writing creation is newer than TimePickerLastOpened.
    /// </summary>
    public static bool CheckIfPlayerHasAnyNewCreations(UGCState zUgcState)
    {
        bool newDrawing, newWriting;
        CheckIfPlayerHasNewCreations(zUgcState, out newDrawing, out newWriting);
        return newDrawing || newWriting;
    }

    /// <summary>
    /// Both out flags start false, and the creations are scanned once in list order; creation types
    /// other than drawing and writing never set a flag.
    /// </summary>
    public static void CheckIfPlayerHasNewCreations(UGCState zUgcState, out bool zNewDrawingCreations, out bool zNewWritingCreations)
    {
        ReadOnlyCollection<UgcCompleteCreationState> ugcCompleteCreations = zUgcState.CompleteCreations;

        DateTime timeOfLastCheck = zUgcState.TimePickerLastOpened.AsDateTime();

        zNewDrawingCreations = false;
        zNewWritingCreations = false;

        for(int i = 0; i < ugcCompleteCreations.Count; i++)
        {
            UgcCompleteCreationState ugcCreation = ugcCompleteCreations[i];

            // These skips only save date conversions once a type's flag is already true; the
            // outcome is the same without them.
            if(zNewDrawingCreations && ugcCreation.ChallengeType == eUgcChallengeType.DRAWING)
            {
                //No need to check creations for more new drawings once one has been found
                continue;
            }

            if(zNewWritingCreations && ugcCreation.ChallengeType == eUgcChallengeType.WRITING)
            {
                //No need to check creations for more new writings once one has been found
                continue;
            }

            DateTime ugcCreationLastModifiedDate = ugcCreation.LastModified.AsDateTime();

            // The test is strictly greater, so a creation modified at exactly the picker time is
            // not new. For example, if the picker was opened at 10:00, a drawing modified at 10:05
            // sets the drawing flag, while a writing modified at 09:59 leaves the writing flag
            // false.
            if(ugcCreationLastModifiedDate > timeOfLastCheck)
            {
                if(ugcCreation.ChallengeType == eUgcChallengeType.DRAWING)
                {
                    zNewDrawingCreations = true;
                }
                else if(ugcCreation.ChallengeType == eUgcChallengeType.WRITING)
                {
                    zNewWritingCreations = true;
                }
            }
        }
    }

    /// <summary>
    /// Creation is valid if the user has actually changed the initial question when writing an id.
    /// Saving requires valid creation.
    /// </summary>
    /// <returns><c>true</c>, if ugc creation valid was ised, <c>false</c> otherwise.</returns>
    /// <param name="zWritingCreation">Z writing creation.</param>
    public static bool IsWritingUgcCreationValid(UgcActiveWritingCreationState zWritingCreation)
    {
        // The default text is looked up again on every call, so it follows the current language.
        string initialText = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText("TextCreationInitialText");

        if(string.IsNullOrEmpty(zWritingCreation.QuestionText))
        {
            //Text is empty
            return false;
        }

        // string.Equals is ordinal and case sensitive, so a change in case alone makes the text
        // count as valid.
        if(string.Equals(zWritingCreation.QuestionText, initialText))
        {
            //Text is default
            return false;
        }

        // Only the default followed by exactly one trailing space is also rejected; two trailing
        // spaces or a leading space pass as valid.
        if(string.Equals(zWritingCreation.QuestionText, initialText + " "))
        {
            //Text is default
            return false;
        }            

        return true;
    }

    /// <summary>
    /// A null creation is never shelved.
    /// </summary>
    public static bool ShouldCreationBeShelved(UgcActiveCreationState zCreation)
    {
        if (zCreation != null)
        {
            switch (zCreation.ChallengeType)
            {
                case eUgcChallengeType.DRAWING:
                    //Never shelve a completed drawing
                    UgcActiveDrawingCreationState drawingCreation = zCreation as UgcActiveDrawingCreationState;
                    // A drawing is shelved only while its stage is DRAW_DRAWING; at any other
                    // stage this returns false.
                    return (drawingCreation != null && drawingCreation.Stage == eUgcActiveCreationStage.DRAW_DRAWING);
                case eUgcChallengeType.WRITING:
                    UgcActiveWritingCreationState writingCreation = zCreation as UgcActiveWritingCreationState;
                    // A writing is shelved only when its text passes IsWritingUgcCreationValid, so
                    // empty or default text is dropped rather than kept.
                    return (writingCreation != null && IsWritingUgcCreationValid(writingCreation));
                default:
                    return false;
            }
        }

        return false;
    }

    public static List<UgcCompleteCreationState> GetAllCompatibleChallenges(NetworkLibrary.eUGCSelectionType zChallengeType, Scenario.eScenarioType zScenario)
    {
        // Works on a copy, so RemoveAll and Sort leave the state's own collection untouched.
        List<UgcCompleteCreationState> ugcChallenges = new List<UgcCompleteCreationState>(SingletonMonoBehaviour<StateManager>.Instance.UGCState.CompleteCreations);

        // The cheap type filter runs first, so the challenge lookup in the scenario filter runs
        // only for creations that survive it.
        ugcChallenges.RemoveAll(p => !Compatible(zChallengeType, p.ChallengeType));
        ugcChallenges.RemoveAll(p => !Compatible(zScenario, p.ChallengeId));
        // Sort reverses the date order, so the most recently modified creation comes first.
        ugcChallenges.Sort(Sort);

        return ugcChallenges;
    }

    #region Compatible
    /// <summary>
    /// EITHER accepts both drawing and writing; any unknown selection type or creation type is
    /// incompatible.
    /// </summary>
    private static bool Compatible(NetworkLibrary.eUGCSelectionType zNetworkType, eUgcChallengeType zUGCType)
    {
        switch(zNetworkType)
        {
            case NetworkLibrary.eUGCSelectionType.DRAWING:
                switch(zUGCType)
                {
                    case eUgcChallengeType.DRAWING:
                        return true;
                    case eUgcChallengeType.WRITING:
                        return false;
                    default:
                        return false;
                }
            case NetworkLibrary.eUGCSelectionType.WRITING:
                switch(zUGCType)
                {
                    case eUgcChallengeType.DRAWING:
                        return false;
                    case eUgcChallengeType.WRITING:
                        return true;
                    default:
                        return false;
                }
            case NetworkLibrary.eUGCSelectionType.EITHER:
                switch(zUGCType)
                {
                    case eUgcChallengeType.DRAWING:
                        return true;
                    case eUgcChallengeType.WRITING:
                        return true;
                    default:
                        return false;
                }
            default:
                return false;
        }
    }

    /// <summary>
    /// Looks up the creation's challenge by id and keeps it only when that challenge belongs to the
    /// requested scenario.
    /// </summary>
    private static bool Compatible(Scenario.eScenarioType zScenario, string zChallengeId)
    {
        UGCChallengeData ugcChallenge = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetChallenge(zChallengeId);
        return ugcChallenge.Scenario == zScenario;
    }

    #endregion

    private static int Sort(UgcCompleteCreationState a, UgcCompleteCreationState b)
    {
        // Negating UGCDateTime.Sort turns ascending order into descending, which matches
        // UgcCompleteCreationState.OrderNewestFirst.
        return -UGCDateTime.Sort(a.LastModified, b.LastModified);
    }
}
