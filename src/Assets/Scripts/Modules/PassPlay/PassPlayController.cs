/*
 * Writes into the pass-play part of the shared app state held by StateManager. Most methods fetch
 * the writable pass-play state through one private helper and set a single field on it.
 * StartNewGame and FinishedUsingState instead replace the whole pass-play state on the app state,
 * with a fresh object or with null. PreSerialisation, while a pass-play game is running, saves the
 * current drawing's texture to a file through the debug texture provider.
 */
using CommunityCoreLibrary;
using UnityEngine;

public class PassPlayController
{
	#region Constructors
	public PassPlayController()
	{
	}
	#endregion
	
	#region Public methods
	public void SetPauseState(PassPlayState.ePauseState zPauseState)
	{
		IWritablePassPlayState writePassPlayState = ObtainWritablePassPlayState();
		writePassPlayState.PauseState = zPauseState;
	}

	public void SetDrawingTimerState(PassPlayState.eDrawingTimerState zDrawingTimerState)
	{
		IWritablePassPlayState writePassPlayState = ObtainWritablePassPlayState();
		writePassPlayState.DrawingTimerState = zDrawingTimerState;
	}

	public void SetDrawingState(PassPlayState.eDrawingState zDrawingState)
	{
		IWritablePassPlayState writePassPlayState = ObtainWritablePassPlayState();
		writePassPlayState.DrawingState = zDrawingState;
	}

	public void SetChallengeId(string zChallengeId)
	{
		IWritablePassPlayState writePassPlayState = ObtainWritablePassPlayState();
		// Writes through the nested creation state, so it relies on CreationState being set, as
		// the challenge-taking PassPlayState constructor does.
		writePassPlayState.CreationState.ChallengeId = zChallengeId;
	}
	
	public void SetDrawingId(string zDrawingId)
	{
		IWritablePassPlayState writePassPlayState = ObtainWritablePassPlayState();
		writePassPlayState.CreationState.DrawingId = zDrawingId;
	}

    public void ChangeFlowState(PassPlayState.eGameFlowState zFlowState)
	{
		IWritablePassPlayState writePassPlayState = ObtainWritablePassPlayState();
		writePassPlayState.State = zFlowState;
	}
	
	/// <summary>
	/// Replaces any previous pass-play state outright, dropping earlier flow, timer and draw-count
	/// values.
	/// </summary>
	public void StartNewGame(string zChallengeId)
	{
		IWritableAppState writableAppState = StateManager.Instance.AppState;
		writableAppState.PassPlayState = new PassPlayState(zChallengeId);
	}
	
	public void FinishedUsingState()
	{
		IWritableAppState writableAppState = StateManager.Instance.AppState;
		// Drops the whole pass-play state rather than resetting its fields.
		writableAppState.PassPlayState = null;
	}
	
	public void SetSavedUgcId(string zUgcId)
	{
		IWritablePassPlayState writePassPlayState = ObtainWritablePassPlayState();
		writePassPlayState.SavedUgcId = zUgcId;
	}
	
	public void SetDrawingTimerDuration(float zDuration)
	{
		IWritablePassPlayState writePassPlayState = ObtainWritablePassPlayState();
		// Sets both the stored duration and the live countdown, so setting a duration also
		// restarts the countdown from full. ResetDrawingTimer later copies the duration back: with
		// a duration of 30 and 12 left, a reset gives 30.
		writePassPlayState.DrawingTimerDuration = zDuration;
		writePassPlayState.DrawingTimer = zDuration;
	}
	
	public void UpdateDrawingTimer(float zDrawingTime)
	{
		IWritablePassPlayState writePassPlayState = ObtainWritablePassPlayState();
		writePassPlayState.DrawingTimer = zDrawingTime;
	}

	public void ResetDrawingTimer()
	{
		IWritablePassPlayState writePassPlayState = ObtainWritablePassPlayState();
		writePassPlayState.DrawingTimer = writePassPlayState.DrawingTimerDuration;
	}

	public void IncrementDrawnOn()
	{
		IWritablePassPlayState writePassPlayState = ObtainWritablePassPlayState();
		// Counts up by one per call; a new PassPlayState from StartNewGame starts it again at 0.
		writePassPlayState.TimesDrawnOn += 1;
	}
	#endregion
    #region Public functions (PreSerialisation)

    public void PreSerialisation()
    {
        if (!StateManager.Instance.AppState.InPassPlayGame)
            return;

        PassPlayCreationState passPlayCreationState = StateManager.Instance.AppState.PassPlayState.CreationState;
		string drawingTextureId = passPlayCreationState.DrawingId;
		
		// When no drawing id has been recorded yet, the background image's texture id is used
		// instead, so the saved file is of the background.
		if(string.IsNullOrEmpty(drawingTextureId))
		{
			drawingTextureId = StateManager.Instance.AppState.AppImageContainerState.DrawingBackgroundImage.TextureId;
		}
		
		// Nothing is written if the provider holds no texture under the chosen id.
		if( !DebugTextureProvider.Instance.HasTexture(drawingTextureId) )
			return;

		DebugTextureProvider.Instance.SaveImageToFile(drawingTextureId);
    }
    #endregion



    #region Private methods
    private IWritablePassPlayState ObtainWritablePassPlayState()
	{
		return StateManager.Instance.AppState.WritablePassPlayState;
	}
	#endregion
}
