using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

/// <summary>
/// Debug persistence for the UGC state. It writes the state as indented JSON to one text file under
/// the persistent data path, and reads it back according to the selected eState.
/// </summary>
public class DebugUGCStateJSONTool : SingletonMonoBehaviour<DebugUGCStateJSONTool> 
{
    //How does this work?
    //Use debugstates on to highlight which states you want to use, for loading, clearsaving, and saving. Then press the save or load buttons :D
    public enum eState
    {
        LOAD_ONLY,
        LOAD_AND_DEBUG,
        CLEAR_SAVE_ONLY,
        CLEAR_SAVE_AND_DEBUG
    }

    [SerializeField]
    private eState state;

    [SerializeField]
    private DebugExampleUGCStates debugstates;

    public string URL
    {
        get
        {
            // The file name is fixed, so every save overwrites the last one and every load reads
            // the same file.
            return Application.persistentDataPath + "/UGCStateSerialisation.txt";
        }
    }

    void Awake()
    {
        // Creates the file up front so LoadFromFile can read it without first checking that it
        // exists.
        CheckFile();
    }

    public void SaveState()
    {
        CheckFile();

        UGCState ugcState = SingletonMonoBehaviour<StateManager>.Instance.UGCState;
        // Both debug modes strip the inspector-defined creations before saving, so they stay out
        // of the file and are added again on the next debug load.
        if(state == eState.CLEAR_SAVE_AND_DEBUG || state == eState.LOAD_AND_DEBUG)
        {
            ugcState = ExciseDebug(ugcState);
        }

        // Each drawing's image and thumbnail are written only if not already on disk, so existing
        // files are never overwritten here.
        foreach (UgcCompleteCreationState completeCreationState in ugcState.CompleteCreations)
        {
            if (completeCreationState.ChallengeType == eUgcChallengeType.DRAWING)
            {
                UgcCompleteDrawingCreationState drawingCreationState = completeCreationState as UgcCompleteDrawingCreationState;
                if(!DebugTextureOnDiskProvider.ImageExists(drawingCreationState.DrawingId))
                {
                    SingletonMonoBehaviour<DebugTextureProvider>.Instance.SaveImageToFile(drawingCreationState.DrawingId);
                }
                if(!DebugTextureOnDiskProvider.ThumbnailExists(drawingCreationState.DrawingId))
                {
                    SingletonMonoBehaviour<DebugTextureProvider>.Instance.SaveImageThumbnail(drawingCreationState.DrawingId);
                }
            }
        }

        // Saved with type names embedded for objects, so LoadFromFile must use the same
        // TypeNameHandling to rebuild the subclasses.
        SaveableState saveableState = ugcState;
        JsonSerializerSettings settings = new JsonSerializerSettings();
        settings.TypeNameHandling = TypeNameHandling.Objects;//Required for JsonConvert to serialize the subclasses

        string json = JsonConvert.SerializeObject(saveableState, Formatting.Indented, settings);
        File.WriteAllText(URL, json);
    }

    public IWritableUGCState LoadState()
    {
        CheckFile();

        // Starts from an empty state at the current version. The CLEAR cases return it as is,
        // ignoring the file's content without rewriting the file.
        UGCState ugcState = new UGCState(SingletonMonoBehaviour<UGCChallengeDataList>.Instance.VersionNumber);

        switch(state)
        {
            // Any eState value not listed falls back to plain loading.
            case eState.LOAD_ONLY:
            default:
                ugcState = LoadFromFile();
                break;
            case eState.CLEAR_SAVE_ONLY:
                //Keep the new empty state, which is the same as clearing the file
                break;
            case eState.LOAD_AND_DEBUG:
                ugcState = LoadFromFile();
                AddDebugUGCs(ref ugcState);
                break;
            case eState.CLEAR_SAVE_AND_DEBUG:
                //Keep the new empty state, which is the same as clearing the file
                AddDebugUGCs(ref ugcState);
                break;
        }

        return ugcState;
    }

    private UGCState LoadFromFile()
    {
        string json = string.Empty;
        json = File.ReadAllText(URL);

        UGCState ugcState = null;
        // A file just made by CheckFile is zero length and takes the empty-state branch.
        if(json.Length > 3)//Empty files contain an unknown number of 'empty' characters, but the number is below 3
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.TypeNameHandling = TypeNameHandling.Objects;//Required for JsonConvert to serialize the subclasses

            ugcState = JsonConvert.DeserializeObject<UGCState>(json, settings);
        }
        else
        {
            ugcState = new UGCState(SingletonMonoBehaviour<UGCChallengeDataList>.Instance.VersionNumber);
        }

        //Update the UGC if it's from a previous version
        ugcState = CheckAndUpdateVersion(ugcState);

        //Remove UGC that refers to challenges that don't exist
        ScrubOldUGC(ugcState);

        //Remove UGC that has broken textures
        ScrubBrokenUgc(ugcState);

        return ugcState;
    }

    /// <summary>
    /// Check the state's version number in case there was a gap between loads
    /// </summary>
    /// <returns>The and update version.</returns>
    /// <param name="zNewState">Z new state.</param>
    private UGCState CheckAndUpdateVersion(UGCState zNewState)
    {
        //Check version number
        if(zNewState.VersionNumber != SingletonMonoBehaviour<UGCChallengeDataList>.Instance.VersionNumber)
        {
            // A version mismatch throws away everything loaded rather than migrating it.
            zNewState = new UGCState(SingletonMonoBehaviour<UGCChallengeDataList>.Instance.VersionNumber);
        }

        return zNewState;
    }

    private void ScrubOldUGC(UGCState zState)
    {
        // CompleteCreations is read-only, so removals go through the writable interface.
        IWritableUGCState writableUGCState = zState;
        
        foreach (UgcCompleteCreationState completeCreation in zState.CompleteCreations)
        {
            if (!Exists(completeCreation.ChallengeId))
            {
                writableUGCState.RemoveCompleteCreation(completeCreation.UGCId);
            }
        }

        if(zState.ShelvedCreations.HasAShelvedDrawingCreation)
        {
            UgcShelvedDrawingCreationState drawingCreationState = zState.ShelvedCreations.ShelvedDrawingCreation;

            if(!Exists(drawingCreationState.ChallengeId))
            {
                writableUGCState.ShelvedCreations.ShelvedDrawingCreation = null;
            }
        }

        if(zState.ShelvedCreations.HasAShelvedWritingCreation)
        {
            UgcShelvedWritingCreationState writingCreationState = zState.ShelvedCreations.ShelvedWritingCreation;

            if(!Exists(writingCreationState.ChallengeId))
            {
                writableUGCState.ShelvedCreations.ShelvedWritingCreation = null;
            }
        }
    }

    private void ScrubBrokenUgc(UGCState zState)
    {
        IWritableUGCState writableUGCState = zState;
        
        foreach (UgcCompleteCreationState completeCreation in zState.CompleteCreations)
        {
            if (completeCreation.ChallengeType == eUgcChallengeType.DRAWING)
            {
                UgcCompleteDrawingCreationState drawingCreationState = completeCreation as UgcCompleteDrawingCreationState;
                // The null check skips entries typed DRAWING that are not the drawing subclass.
                if(drawingCreationState != null && !SingletonMonoBehaviour<DebugTextureProvider>.Instance.HasTextureOrIsOnDisk(drawingCreationState.DrawingId))
                {
                    writableUGCState.RemoveCompleteCreation(completeCreation.UGCId);
                }
            }
        }

        if(zState.ShelvedCreations.HasAShelvedDrawingCreation)
        {
            UgcShelvedDrawingCreationState drawingCreationState = zState.ShelvedCreations.ShelvedDrawingCreation;

            bool foreground = SingletonMonoBehaviour<DebugTextureProvider>.Instance.HasTextureOrIsOnDisk(drawingCreationState.ForegroundImageState.TextureId);
            bool background = SingletonMonoBehaviour<DebugTextureProvider>.Instance.HasTextureOrIsOnDisk(drawingCreationState.BackgroundImageState.TextureId);
            // The shelved drawing is dropped if either its foreground or its background texture is
            // missing from both memory and disk.
            if(!foreground || !background)
            {
                writableUGCState.ShelvedCreations.ShelvedDrawingCreation = null;
            }
        }
    }

    /// <summary>
    /// Check internal reference exists for saved UGC creations
    /// </summary>
    /// <returns><c>true</c>, if exists was caled, <c>false</c> otherwise.</returns>
    /// <param name="zUGCChallengeId">Z UGC challenge identifier.</param>
    private bool Exists(string zUGCChallengeId)
    {
        string challengeID = zUGCChallengeId;
        // A challenge id counts as existing only when the list returns a non-null challenge for
        // it.
        UGCChallengeData challenge = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetChallenge(challengeID);

        if(challenge == null)
        {
            //This UGC creation refers to a challenge that doesn't exist!
            return false;
        }

        return true;
    }

    /// <summary>
    /// Adds the debug UGC prefabs that have been defined in the inspector
    /// </summary>
    private void AddDebugUGCs(ref UGCState ugcState)
    {
        if (debugstates == null)
        {
            //Nothing to add
            return;
        }

        debugstates.Load();

        IWritableUGCState writableUGCState = ugcState;

        // Ids present before adding. A debug drawing whose UGCId is already saved is skipped, and
        // the saved entry is kept.
        List<UgcCompleteCreationState> creations = new List<UgcCompleteCreationState>(ugcState.CompleteCreations);

        //DRAWING
        foreach (UgcCompleteDrawingCreationState drawing in debugstates.ugcDrawings)
        {
            if(creations.Find(p => p.UGCId == drawing.UGCId) != null)
            {
                continue;
            }

            writableUGCState.AddCompleteCreation(drawing);
        }
    }

    /// <summary>
    /// Removes debug inserted into a state
    /// </summary>
    /// <returns>The debug.</returns>
    private UGCState ExciseDebug(UGCState zState)
    {
        if (debugstates == null)
        {
            //Nothing to remove
            return zState;
        }

        // Builds a new state instead of editing zState, so the live state in StateManager keeps
        // its debug creations. The result carries the current version number.
        UGCState ugcState = new UGCState(SingletonMonoBehaviour<UGCChallengeDataList>.Instance.VersionNumber);
        IWritableUGCState writableUGCState = ugcState;

        List<UgcCompleteCreationState> creations = new List<UgcCompleteCreationState>(zState.CompleteCreations);

        //DRAWING
        foreach (UgcCompleteCreationState challenge in creations)
        {
            // Matching is by UGCId only, so a saved creation sharing an id with a debug drawing is
            // left out as well.
            if(debugstates.ugcDrawings.Find(p => p.UGCId == challenge.UGCId) != null)
            {
                continue;
            }

            writableUGCState.AddCompleteCreation(challenge);
        }

        // Everything apart from the complete creations is carried over from zState unchanged.
        writableUGCState.ShelvedCreations.ShelvedDrawingCreation = zState.ShelvedCreations.ShelvedDrawingCreation;
        writableUGCState.ShelvedCreations.ShelvedWritingCreation = zState.ShelvedCreations.ShelvedWritingCreation;
        writableUGCState.ChallengeSuggestions = zState.ChallengeSuggestions;
        writableUGCState.TimePickerLastOpened = zState.TimePickerLastOpened;

        return ugcState;
    }

    /// <summary>
    /// Create the file if it doesn't exist
    /// </summary>
    private void CheckFile()
    {
        if (File.Exists(URL))
        {
            return;
        }

        // File.Create returns an open stream. Closing it at once releases the file for the later
        // read and write calls.
        FileStream fs = File.Create(URL);
        fs.Close();
    }
}
