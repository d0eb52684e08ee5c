/*
 * Runs the lifecycle of user-generated drawing and writing creations. It picks challenge
 * suggestions, starts an active edit (fresh or resumed from the shelf), shelves an unfinished
 * edit, saves or deletes completed creations and clears the shelf. All state goes through the
 * StateManager singleton: the active creation sits on AppState, while completed creations, shelved
 * creations and suggestions sit on the UGC state. Most methods that change UGC state end with
 * WriteUgcStateToDisk. ClearActiveCreation, SetActiveCreationStage and the two active-creation
 * setters change only the active creation and do not save.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

public class UGCController
{
    /// <summary>
    /// Read-only view of the current UGC state, fetched from StateManager on every access, so it
    /// always reflects the latest assignment made through WritableUGCState.
    /// </summary>
    UGCState UGCState
    {
        get { return SingletonMonoBehaviour<StateManager>.Instance.UGCState; }
    }

    /// <summary>
    /// The setter replaces the whole UGC state object held by StateManager, which is how
    /// LoadUGCState and LoadChallengeStates install a state.
    /// </summary>
    private IWritableUGCState WritableUGCState
    {
        get { return SingletonMonoBehaviour<StateManager>.Instance.WritableUGCState; }
        set { SingletonMonoBehaviour<StateManager>.Instance.WritableUGCState = value; }
    }

    private AppState AppState
    {
        get { return SingletonMonoBehaviour<StateManager>.Instance.AppState; }
    }

    /// <summary>
    /// Passed as the last argument of every RemoveTexture and DelayedRemoveTexture call in this
    /// class, so all of them use the same value.
    /// </summary>
    private const bool PURGE_CREATIONS_FROM_DISK = true;
    /// <summary>
    /// Delay in frames passed to every DelayedRemoveTexture call in this class.
    /// </summary>
    private const int CREATION_PURGE_DELAY_FRAMES = 60;

    /// <summary>
    /// A new GUID string on each call, so ids need no counter or stored state. GetUniqueDrawingId
    /// below works the same way.
    /// </summary>
    public static string GetUniqueUGCId()
    {
        return Guid.NewGuid().ToString();
    }

    public static string GetUniqueDrawingId()
    {
        return Guid.NewGuid().ToString();
    }

    /// <summary>
    /// First installs a fresh state stamped with the challenge list's version number.
    /// LoadChallengeStates then assigns the state returned by the JSON tool, and RebuildCache runs
    /// on whichever state is installed at that point.
    /// </summary>
    public void LoadUGCState()
    {
        UGCState writableState = new UGCState(SingletonMonoBehaviour<UGCChallengeDataList>.Instance.VersionNumber);
        WritableUGCState = writableState;

        LoadChallengeStates();

        // Runs on the state installed by LoadChallengeStates, not on the fresh object created
        // above, because the property reads StateManager again.
        WritableUGCState.RebuildCache();
    }

    #region challenge suggestions

    /// <summary>
    /// Advances the tracker for the given type, stores the chosen challenge id as that type's
    /// current suggestion and saves. Types other than DRAWING and WRITING match no case here; for
    /// them MoveToNextChallenge logs and returns null, and nothing is stored or saved.
    /// </summary>
    public void SetChallengeSuggestion(eUgcChallengeType zChallengeType)
    {
        UGCChallengeInfo chosenChallengeInfo = UgcChallengeSuggestionHelper.MoveToNextChallenge(zChallengeType);

        switch (zChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                SetDrawingChallengeSuggestion(chosenChallengeInfo.ChallengeId);
                break;
            case eUgcChallengeType.WRITING:
                SetWritingChallengeSuggestion(chosenChallengeInfo.ChallengeId);
                break;
        }
    }

    /// <summary>
    /// Replaces the drawing suggestion with a new state object rather than editing the old one,
    /// then saves.
    /// </summary>
    private void SetDrawingChallengeSuggestion(string zChallengeId)
    {
        UgcDrawingChallengeSuggestionState drawingChallengeSuggestionState = new UgcDrawingChallengeSuggestionState(zChallengeId);
        // Read through UGCState but assigned through the writable container interface that the
        // same object implements.
        IWritableUgcChallengeSuggestionStateContainer suggestionContainer = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ChallengeSuggestions;
        suggestionContainer.UgcDrawingChallengeSuggestionState = drawingChallengeSuggestionState;
        WriteUgcStateToDisk();
    }

    private void SetWritingChallengeSuggestion(string zChallengeId)
    {
        UgcWritingChallengeSuggestionState writingChallengeSuggestionState = new UgcWritingChallengeSuggestionState(zChallengeId);
        IWritableUgcChallengeSuggestionStateContainer suggestionContainer = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ChallengeSuggestions;
        suggestionContainer.UgcWritingChallengeSuggestionState = writingChallengeSuggestionState;
        WriteUgcStateToDisk();
    }
    #endregion

    #region create

    /// <summary>
    /// Starts a brand-new drawing with a new UGC id and stage TAKE_PHOTO. The drawing id is taken
    /// from the app's current background image and can later be replaced through
    /// SetActiveDrawingCreationDrawingId. The creation becomes active before the save runs.
    /// </summary>
    public void StartEditingNewDrawingCreation(string zChallengeId, eUgcCreationGenesis zGenesis)
    {
        UgcActiveDrawingCreationState freshDrawing = new UgcActiveDrawingCreationState();
        IWritableUgcActiveDrawingCreationState writableFreshDrawing = freshDrawing;
        writableFreshDrawing.ChallengeId = zChallengeId;
        writableFreshDrawing.UGCId = GetUniqueUGCId();
        writableFreshDrawing.DrawingId = SingletonMonoBehaviour<StateManager>.Instance.AppState.AppImageContainerState.DrawingBackgroundImage.TextureId;
        writableFreshDrawing.Genesis = zGenesis;
        writableFreshDrawing.Stage = eUgcActiveCreationStage.TAKE_PHOTO;
        StartEditingCreation(freshDrawing);
        WriteUgcStateToDisk();
    }

    /// <summary>
    /// Resumes the single shelved drawing. It keeps the shelved challenge and UGC id, uses the
    /// shelved background texture as the drawing and goes straight to DRAW_DRAWING. A shelved
    /// drawing must exist, since its fields are read directly.
    /// </summary>
    public void StartEditingShelvedDrawingCreation(eUgcCreationGenesis zGenesis)
    {
        UgcActiveDrawingCreationState shelvedDrawing = new UgcActiveDrawingCreationState();
        IWritableUgcActiveDrawingCreationState writableShelvedDrawing = shelvedDrawing;

        UgcShelvedDrawingCreationState shelvedDrawingState = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations.ShelvedDrawingCreation;
        writableShelvedDrawing.ChallengeId = shelvedDrawingState.ChallengeId;
        writableShelvedDrawing.UGCId = shelvedDrawingState.UGCId;
        writableShelvedDrawing.DrawingId = shelvedDrawingState.BackgroundImageState.TextureId;
        writableShelvedDrawing.Genesis = zGenesis;
        writableShelvedDrawing.Stage = eUgcActiveCreationStage.DRAW_DRAWING;
        StartEditingCreation(shelvedDrawing);
        WriteUgcStateToDisk();
    }

    /// <summary>
    /// Starts a brand-new writing creation with the caller's text as the question and stage
    /// WRITING_QUESTION.
    /// </summary>
    public void StartEditingNewWritingCreation(string zChallengeId, eUgcCreationGenesis zGenesis, string zInitialText)
    {
        UgcActiveWritingCreationState freshWriting = new UgcActiveWritingCreationState();
        IWritableUgcActiveWritingCreationState writableFreshWriting = freshWriting;
        writableFreshWriting.ChallengeId = zChallengeId;
        writableFreshWriting.UGCId = GetUniqueUGCId();
        writableFreshWriting.QuestionText = zInitialText;
        writableFreshWriting.Genesis = zGenesis;
        writableFreshWriting.Stage = eUgcActiveCreationStage.WRITING_QUESTION;
        StartEditingCreation(freshWriting);
        WriteUgcStateToDisk();
    }

    /// <summary>
    /// Resumes the single shelved writing with its UGC id, challenge and question text. The stage
    /// is WRITING_QUESTION, the same as a fresh writing. A shelved writing must exist, since its
    /// fields are read directly.
    /// </summary>
    public void StartEditingShelvedWritingCreation(eUgcCreationGenesis zGenesis)
    {
        UgcActiveWritingCreationState shelvedWriting = new UgcActiveWritingCreationState();
        IWritableUgcActiveWritingCreationState writableShelvedWriting = shelvedWriting;

        UgcShelvedWritingCreationState shelvedWritingState = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations.ShelvedWritingCreation;
        writableShelvedWriting.ChallengeId = shelvedWritingState.ChallengeId;
        writableShelvedWriting.UGCId = shelvedWritingState.UGCId;
        writableShelvedWriting.QuestionText = shelvedWritingState.QuestionText;
        writableShelvedWriting.Genesis = zGenesis;
        writableShelvedWriting.Stage = eUgcActiveCreationStage.WRITING_QUESTION;

        Debug.Log("start editing shelved writing: " + writableShelvedWriting.QuestionText);
        StartEditingCreation(shelvedWriting);
        WriteUgcStateToDisk();
    }

    /// <summary>
    /// Only nulls the active slot on AppState. It does not save, shelve or release any textures.
    /// </summary>
    public void ClearActiveCreation()
    {
        AppState.WritableUgcActiveCreationStateContainer.UgcActiveCreationState = null;
    }

    /// <summary>
    /// There must be an active creation, or the assignment below dereferences null. The change is
    /// not saved here.
    /// </summary>
    public void SetActiveCreationStage(eUgcActiveCreationStage zStage)
    {
        IWritableUgcActiveCreationState writable = AppState.WritableUgcActiveCreationStateContainer.WritableUgcActiveCreationState;
        writable.Stage = zStage;
    }

    public void SetActiveDrawingCreationDrawingId(string zId)
    {
        // Only valid while the active creation is a drawing: otherwise the as-cast gives null and
        // the assignment throws. The change is not saved here.
        IWritableUgcActiveDrawingCreationState writableActiveDrawing = AppState.WritableUgcActiveCreationStateContainer.WritableUgcActiveCreationState as IWritableUgcActiveDrawingCreationState;
        writableActiveDrawing.DrawingId = zId;
    }
    #endregion

    #region modifying UGC states
    /// <summary>
    /// Overload for a caller that already has a UGC id, such as the active creation's id, so the
    /// completed record keeps it.
    /// </summary>
    public void SaveCompleteDrawingCreationState(string zUGCId, string zChallengeId, string zDrawingId)
    {
        UgcCompleteDrawingCreationState completeCreation = new UgcCompleteDrawingCreationState(zUGCId, zChallengeId, zDrawingId);
        WritableUGCState.AddCompleteCreation(completeCreation);

        WriteUgcStateToDisk();
    }

    /// <summary>
    /// Overload that makes a new UGC id, for a completed drawing with no prior id.
    /// </summary>
    public void SaveCompleteDrawingCreationState(string zChallengeId, string zDrawingId)
    {
        string ugcId = GetUniqueUGCId();
        UgcCompleteDrawingCreationState completeCreation = new UgcCompleteDrawingCreationState(ugcId, zChallengeId, zDrawingId);
        WritableUGCState.AddCompleteCreation(completeCreation);

        WriteUgcStateToDisk();
    }

    public void SaveCompleteWritingCreationState(string zUGCId, string zChallengeId, string zQuestion)
    {
        UgcCompleteWritingCreationState completeCreation = new UgcCompleteWritingCreationState(zUGCId, zChallengeId, zQuestion);
        WritableUGCState.AddCompleteCreation(completeCreation);

        WriteUgcStateToDisk();
    }

    /// <summary>
    /// For a drawing, removes its texture through the texture provider before dropping the record;
    /// writing creations have no texture. It then removes the record and saves. The id must exist,
    /// since the looked-up creation is dereferenced directly.
    /// </summary>
    public void DeleteCompleteCreation(string zUgcId)
    {
        UgcCompleteCreationState completeCreationToDelete = SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetCompleteCreation(zUgcId);

        bool isDrawing = (completeCreationToDelete.ChallengeType == eUgcChallengeType.DRAWING);
        if (isDrawing)
        {
            UgcCompleteDrawingCreationState completeDrawingToDelete = completeCreationToDelete as UgcCompleteDrawingCreationState;
            // The cast relies on ChallengeType DRAWING meaning the stored object is a
            // UgcCompleteDrawingCreationState.
            SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(completeDrawingToDelete.DrawingId, PURGE_CREATIONS_FROM_DISK);
        }
        
        WritableUGCState.RemoveCompleteCreation(zUgcId);

        WriteUgcStateToDisk();
    }

    /// <summary>
    /// Moves the active creation into the shelf slot for its type, with one slot per type, then
    /// clears the active slot. For an unhandled type the error is logged and the active creation is
    /// still cleared without being shelved. An active creation must exist.
    /// </summary>
    public void ShelveActiveCreation()
    {
        UgcActiveCreationState currentActiveCreationState = AppState.UgcActiveCreationStateContainer.UgcActiveCreationState;
        switch (currentActiveCreationState.ChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                ShelveActiveDrawingCreation();
                break;
            case eUgcChallengeType.WRITING:
                ShelveActiveWritingCreation();
                break;
            default:
                currentActiveCreationState.ChallengeType.LogUnhandledError();
                break;
        }

        ClearActiveCreation();
    }

    public void RecordCreationUsedInPartyGame(string zCompleteCreationId)
    {
        // The lookup can return null for an unknown id; in that case only the save below happens.
        IWritableUgcCompleteCreationState creationToModify = SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetCompleteCreation(zCompleteCreationId);
        if (creationToModify != null)
        {
            creationToModify.NumTimesUsedInPartyGame += 1;
        }
        // if we somehow can't find the creation just give up and save anyway
        // might get this if the playerpref got cleared or something?
        
        WriteUgcStateToDisk();
    }


    /// <summary>
    /// Stores the given time wrapped in UGCDateTime, then saves.
    /// </summary>
    public void RecordPickerOpened(DateTime zDateTime)
    {
        WritableUGCState.TimePickerLastOpened = new UGCDateTime(zDateTime);
        WriteUgcStateToDisk();
    }

    /// <summary>
    /// Snapshots the active drawing into the shelved-drawing slot. The drawing texture and the draw
    /// quad's foreground texture are each registered with the texture provider under a new GUID and
    /// saved to disk. If the shelf holds the same challenge, that entry is reused with the active
    /// UGC id; otherwise a new entry takes the slot. The shelf's previous textures are then removed
    /// with a delay unless the app still uses them.
    /// </summary>
    private void ShelveActiveDrawingCreation()
    {
	    UgcActiveDrawingCreationState currentActiveDrawingCreationState = AppState.UgcActiveCreationStateContainer.UgcActiveCreationState as UgcActiveDrawingCreationState;

	    // Both locals refer to the same container; the second is typed as its writable interface
	    // so that the slot can be assigned.
	    UgcShelvedCreationStateContainer shelvedCreationsState = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations;
	    IWritableUgcShelvedCreationStateContainer writableShelvedCreationsState = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations;

	    IWritableUgcShelvedDrawingCreationState writableShelvedDrawingState;

	    // Captured before the entry or its image states are overwritten below, so the old textures
	    // can still be found and released after the new ones are saved.
	    string previousBackgroundTextureId = null;
	    string previousForegroundTextureId = null;
	    if (shelvedCreationsState.HasAShelvedDrawingCreation)
	    {
	        previousBackgroundTextureId = shelvedCreationsState.ShelvedDrawingCreation.BackgroundImageState.TextureId;
	        previousForegroundTextureId = shelvedCreationsState.ShelvedDrawingCreation.ForegroundImageState.TextureId;
	    }

	    // If the shelved drawing creation is about the same challenge, just update that one with the new UGC Id
	    //  this creation is becoming the shelved one
        if (shelvedCreationsState.HasAShelvedDrawingCreation && shelvedCreationsState.ShelvedDrawingCreation.ChallengeId == currentActiveDrawingCreationState.ChallengeId )
	    {
	        // Reuses the existing entry; both of its image states are overwritten further down.
	        writableShelvedDrawingState = shelvedCreationsState.ShelvedDrawingCreation;
	        writableShelvedDrawingState.UGCId = currentActiveDrawingCreationState.UGCId;
	    }
        else
        {
	        // A new entry replaces whatever drawing was on the shelf before.
	        UgcShelvedDrawingCreationState newShelvedDrawingCreationState = new UgcShelvedDrawingCreationState(currentActiveDrawingCreationState.UGCId, currentActiveDrawingCreationState.ChallengeId);
            writableShelvedDrawingState = newShelvedDrawingCreationState;
            writableShelvedCreationsState.ShelvedDrawingCreation = newShelvedDrawingCreationState;
	    }

	    // A new GUID each time, so the new background never reuses an id that is about to be
	    // released below.
	    string backgroundTextureId = Guid.NewGuid().ToString();
	    Texture2D drawingToSave = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(currentActiveDrawingCreationState.DrawingId).GuaranteedGetTexture();
	    // Registered with the provider under the same id it was built with, then written to disk
	    // before the shelf points at it.
	    RawTextureHolder writableBackgroundTextureHolder = new RawTextureHolder(drawingToSave, backgroundTextureId);
	    SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreTexture(writableBackgroundTextureHolder, backgroundTextureId, false);
	    writableBackgroundTextureHolder.SaveToDisk();
        // The shelf now points at the new id; the active creation's DrawingId is left unchanged.
        writableShelvedDrawingState.BackgroundImageState = new ImageState(backgroundTextureId);

	    string foregroundTextureId = Guid.NewGuid().ToString();

        // We're going to just save whatever's inside the SingletonMonoBehaviour<DrawQuadColourSetter>.Instance
        Texture2D drawQuadTex = SingletonMonoBehaviour<DrawQuadColourSetter>.Instance.GetForegroundTex();

        RawTextureHolder writableForegroundHolder = new RawTextureHolder(drawQuadTex, foregroundTextureId);
	    SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreTexture(writableForegroundHolder, foregroundTextureId, false);
	    writableForegroundHolder.SaveToDisk();
	    writableShelvedDrawingState.ForegroundImageState = new ImageState(foregroundTextureId);

	    // delayed to prevent white flashes in the wild
	    if (previousBackgroundTextureId != null && previousBackgroundTextureId != currentActiveDrawingCreationState.DrawingId)
	    {
	        // Skipped when the old background is the texture the active creation draws on. For
	        // example, after StartEditingShelvedDrawingCreation the active DrawingId equals that
	        // background id, so it must stay.
	        SingletonMonoBehaviour<DebugTextureProvider>.Instance.DelayedRemoveTexture(previousBackgroundTextureId, CREATION_PURGE_DELAY_FRAMES, PURGE_CREATIONS_FROM_DISK);
	    }
	    // The old foreground is kept while the app's current drawing foreground image still uses
	    // the same id.
	    if (previousForegroundTextureId != null && previousForegroundTextureId != AppState.AppImageContainerState.DrawingForegroundImage.TextureId)
	    {
	        SingletonMonoBehaviour<DebugTextureProvider>.Instance.DelayedRemoveTexture(previousForegroundTextureId, CREATION_PURGE_DELAY_FRAMES, PURGE_CREATIONS_FROM_DISK);
	    }
       
		// Saves after the shelf entry has been updated, so the stored state refers to the new
		// texture ids.
		WriteUgcStateToDisk();
	}
    
    /// <summary>
    /// Uses the same slot rule as drawings but handles no textures: only the UGC id and question
    /// text are copied, into an existing entry for the same challenge or into a new entry that
    /// takes the slot.
    /// </summary>
    private void ShelveActiveWritingCreation()
    {
        UgcActiveWritingCreationState currentActiveWritingCreationState = AppState.UgcActiveCreationStateContainer.UgcActiveCreationState as UgcActiveWritingCreationState;

        UgcShelvedCreationStateContainer shelvedCreationsState = UGCState.ShelvedCreations;
        IWritableUgcShelvedCreationStateContainer writableShelvedCreationsState = UGCState.ShelvedCreations;
        IWritableUgcShelvedWritingCreationState writableShelvedWritingState;

        // If the shelved creations state is about the same challenge, just update that one with the new UGC Id
        if (shelvedCreationsState.HasAShelvedWritingCreation && shelvedCreationsState.ShelvedWritingCreation.ChallengeId == currentActiveWritingCreationState.ChallengeId )
        {
            writableShelvedWritingState = shelvedCreationsState.ShelvedWritingCreation;
            writableShelvedWritingState.UGCId = currentActiveWritingCreationState.UGCId;
            writableShelvedWritingState.QuestionText = currentActiveWritingCreationState.QuestionText;
        }
        else
        {
            // make a new shelved writing creation and add it
            UgcShelvedWritingCreationState newShelvedWritingCreationState =
                new UgcShelvedWritingCreationState(currentActiveWritingCreationState.UGCId, currentActiveWritingCreationState.ChallengeId);

            writableShelvedWritingState = newShelvedWritingCreationState;
            writableShelvedCreationsState.ShelvedWritingCreation = newShelvedWritingCreationState;
            writableShelvedWritingState.QuestionText = currentActiveWritingCreationState.QuestionText;
        }
        
        WriteUgcStateToDisk();
    }

	/// <summary>
	/// Only valid while the active creation is a writing: otherwise the as-cast gives null and the
	/// assignment throws. The text is not saved here.
	/// </summary>
	public void SetActiveWritingCreationText( string zQuestionText)
	{
		IWritableUgcActiveWritingCreationState writableActiveWriting = AppState.WritableUgcActiveCreationStateContainer.WritableUgcActiveCreationState as IWritableUgcActiveWritingCreationState;
		writableActiveWriting.QuestionText = zQuestionText;
	}
    #endregion

    #region clear shelved creation state
    
    /// <summary>
    /// Sends each type to its own clear method; unhandled types are only logged.
    /// </summary>
    public void ClearShelvedCreation(eUgcChallengeType zChallengeType)
    {
        switch (zChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                ClearShelvedDrawingCreation();
                break;
            case eUgcChallengeType.WRITING:
                ClearShelvedWritingCreation();
                break;
            default:
				zChallengeType.LogUnhandledError();
                break;
        }
    }


    /// <summary>
    /// Runs the drawing check first, then the writing check; each one shelves the active creation
    /// when UgcHelper says it should be shelved.
    /// </summary>
    public void PreSerialisation()
    {
	    ActiveDrawingPreSerialisation();
	    ActiveWritingPreSerialisation();
    }

	void ActiveDrawingPreSerialisation()
	{
		// The cast gives null when the active creation is not a drawing or there is none; the
		// value is passed on unchanged.
		UgcActiveDrawingCreationState currentActiveDrawingCreationState = AppState.UgcActiveCreationStateContainer.UgcActiveCreationState as UgcActiveDrawingCreationState;
		
		if (UgcHelper.ShouldCreationBeShelved(currentActiveDrawingCreationState))
		{
			// Before shelving, writes the app's current drawing background image to file through
			// the texture provider.
			AppImageContainerState appImageContainerState = SingletonMonoBehaviour<StateManager>.Instance.AppState.AppImageContainerState;
			
			string imageId = appImageContainerState.DrawingBackgroundImage.TextureId;
			SingletonMonoBehaviour<DebugTextureProvider>.Instance.SaveImageToFile(imageId);

			ShelveActiveDrawingCreation();
		}
	}

	void ActiveWritingPreSerialisation()
	{
		UgcActiveWritingCreationState currentActiveWritingCreationState = AppState.UgcActiveCreationStateContainer.UgcActiveCreationState as UgcActiveWritingCreationState;
		
		if (UgcHelper.ShouldCreationBeShelved(currentActiveWritingCreationState))
		{
			ShelveActiveWritingCreation();
		}
	}

	/// <summary>
	/// Does nothing when no drawing is shelved. Otherwise it schedules both shelf textures for
	/// delayed removal, empties the slot and saves.
	/// </summary>
	void ClearShelvedDrawingCreation()
	{

		UgcShelvedCreationStateContainer shelvedCreationsState = UGCState.ShelvedCreations;

		if (!shelvedCreationsState.HasAShelvedDrawingCreation)
			return;

	    UgcShelvedDrawingCreationState shelvedDrawingCreationState = shelvedCreationsState.ShelvedDrawingCreation;
        
        // delayed to prevent white flashes in the wild
        string foregroundImageId = shelvedDrawingCreationState.ForegroundImageState.TextureId;
	    SingletonMonoBehaviour<DebugTextureProvider>.Instance.DelayedRemoveTexture(foregroundImageId, CREATION_PURGE_DELAY_FRAMES, PURGE_CREATIONS_FROM_DISK);

        string backgroundImageId = shelvedDrawingCreationState.BackgroundImageState.TextureId;
	    SingletonMonoBehaviour<DebugTextureProvider>.Instance.DelayedRemoveTexture(backgroundImageId, CREATION_PURGE_DELAY_FRAMES, PURGE_CREATIONS_FROM_DISK);

		// The same container seen through its writable interface, needed to assign null to the
		// slot.
		IWritableUgcShelvedCreationStateContainer writableCreationsState = shelvedCreationsState;
		writableCreationsState.ShelvedDrawingCreation = null;
		WriteUgcStateToDisk();
	}

	/// <summary>
	/// Writing creations have no textures, so clearing only empties the slot and saves; it does
	/// nothing when none is shelved.
	/// </summary>
	void ClearShelvedWritingCreation()
	{
		UgcShelvedCreationStateContainer shelvedCreationsState = UGCState.ShelvedCreations;

		if (!shelvedCreationsState.HasAShelvedWritingCreation)
			return;

		IWritableUgcShelvedCreationStateContainer writableCreationsState = shelvedCreationsState;
		writableCreationsState.ShelvedWritingCreation = null;
		WriteUgcStateToDisk();
	}
    #endregion

    /// <summary>
    /// Replaces the whole UGC state with the one the JSON tool returns.
    /// </summary>
    private void LoadChallengeStates()
    {
        WritableUGCState = SingletonMonoBehaviour<DebugUGCStateJSONTool>.Instance.LoadState();
    }

    /// <summary>
    /// Overwrites any current active creation without shelving it, so callers shelve first if the
    /// old edit must be kept.
    /// </summary>
    private void StartEditingCreation(UgcActiveCreationState zCreationState)
    {
        AppState.WritableUgcActiveCreationStateContainer.UgcActiveCreationState = zCreationState;
    }

    /// <summary>
    /// Every save in this class goes through this single call; SaveState takes no arguments.
    /// </summary>
    private void WriteUgcStateToDisk()
    {
        SingletonMonoBehaviour<DebugUGCStateJSONTool>.Instance.SaveState();
    }

}
