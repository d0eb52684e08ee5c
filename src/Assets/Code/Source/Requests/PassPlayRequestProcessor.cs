/// <summary>
/// Turns pass play requests into calls on the controllers and workers behind SystemInterface. A
/// turn opens with the start-drawing request: if no drawing activity is running it clears the
/// foreground, starts one and shows any stored drawing as background, then in every case resets the
/// timer to READY. The stop-drawing request, ignored outside a drawing activity, closes any open
/// stroke, stores the canvas texture ID as the drawing ID, counts one more drawn-on and ends the
/// activity. Quit, clear-state and finished-using-state requests end any drawing activity first,
/// closing a live stroke and sending drawing-finished telemetry.
/// </summary>
public class PassPlayRequestProcessor : RequestProcessor {
	public PassPlayRequestProcessor() {
	}

	public void ProcessRequest( PassPlayStartGameRequest zR ) {
		SystemInterface.PassPlayController.StartNewGame( zR.ChallengeId );
	}

	public void ProcessRequest( PassPlayQuitGameRequest zR ) {
		EndDrawingActivity();
		SystemInterface.PassPlayWorker.QuitGame();
	}

	public void ProcessRequest( PassPlayClearStateRequest zR ) {
		EndDrawingActivity();
		SystemInterface.PassPlayController.FinishedUsingState();
	}

	public void ProcessRequest( PassPlayFinishedUsingStateRequest zR ) {
		EndDrawingActivity();
		SystemInterface.PassPlayController.FinishedUsingState();
	}

	public void ProcessRequest( PassPlayChangeFlowStateRequest zR ) {
		SystemInterface.PassPlayController.ChangeFlowState( zR.FlowState );
	}

	public void ProcessRequest( PassPlaySetChallengeIdRequest zR ) {
		SystemInterface.PassPlayController.SetChallengeId( zR.ChallengeId );
	}

	public void ProcessRequest( PassPlaySetDrawingIdRequest zR ) {
		SystemInterface.PassPlayController.SetDrawingId( zR.DrawingId );
	}

	// Starts a turn: draw over the drawing so far with a full timer
	public void ProcessRequest( PassPlayStartDrawingRequest zR ) {
		if ( ! ( AppState.ActivityStateContainer.ActivityState is DrawingActivityState ) ) {
			SystemInterface.AppImageContainerController.ClearForegroundImage();
			StartDrawingActivity();

			string drawingId = AppState.PassPlayState.CreationState.DrawingId;
			if ( ! string.IsNullOrEmpty( drawingId ) ) {
				SystemInterface.AppImageContainerController.SetBackgroundImage( drawingId );
			}
		}

		SystemInterface.PassPlayController.SetDrawingState( PassPlayState.eDrawingState.BEFORE_DRAWING );
		SystemInterface.PassPlayController.ResetDrawingTimer();
		SystemInterface.PassPlayController.SetDrawingTimerState( PassPlayState.eDrawingTimerState.READY );
	}

	// Ends a turn: the canvas becomes the drawing passed to the next player
	public void ProcessRequest( PassPlayStopDrawingRequest zR ) {
		DrawingActivityState drawingActivityState = AppState.ActivityStateContainer.ActivityState as DrawingActivityState;
		if ( drawingActivityState == null ) {
			return;
		}

		SafeStopDrawing();
		SystemInterface.ActivityController.DrawingActivityController.SetPlayerDrawingCanvas();
		SystemInterface.PassPlayController.SetDrawingId( drawingActivityState.DrawingCanvasState.TextureId );
		SystemInterface.PassPlayController.IncrementDrawnOn();

		EndDrawingActivity();
	}

	public void ProcessRequest( PassPlayDrawingRequest zR ) {
		SystemInterface.PassPlayController.SetDrawingState( zR.DrawingState );
	}

	public void ProcessRequest( PassPlayDrawingTickRequest zR ) {
		SystemInterface.PassPlayWorker.ContinueDrawingTimer( zR.DeltaTime );
	}

	public void ProcessRequest( PassPlayUpdateDrawingTimerRequest zR ) {
		SystemInterface.PassPlayController.UpdateDrawingTimer( zR.DrawingTimer );
	}

	public void ProcessRequest( PassPlaySetDrawingTimerRequest zR ) {
		SystemInterface.PassPlayController.SetDrawingTimerState( zR.TimerState );
	}

	public void ProcessRequest( PassPlaySetDrawingTimerDurationRequest zR ) {
		SystemInterface.PassPlayController.SetDrawingTimerDuration( zR.DrawingTimerDuration );
	}

	public void ProcessRequest( PassPlaySetPauseStateRequest zR ) {
		SystemInterface.PassPlayController.SetPauseState( zR.PauseState );
	}

	// The finished drawing is kept as a complete UGC drawing creation
	public void ProcessRequest( PassPlayCompletedDrawingRequest zR ) {
		PassPlayCreationState creationState = AppState.PassPlayState.CreationState;

		SingletonMonoBehaviour<DebugTextureProvider>.Instance.SaveImageToFile( creationState.DrawingId );
		SystemInterface.UgcController.SaveCompleteDrawingCreationState( zR.UgcId, creationState.ChallengeId, creationState.DrawingId );
		SystemInterface.PassPlayController.SetSavedUgcId( zR.UgcId );
	}

	private void EndDrawingActivity() {
		ActivityState activityState = AppState.ActivityStateContainer.ActivityState;
		if ( activityState == null || activityState.ActivityType != eActivityType.DRAWING ) {
			return;
		}

		SafeStopDrawing();
		SystemInterface.TelemetryWorker.SendDrawingFinishedEvent();
		SystemInterface.ActivityController.StopActivity();
	}
}
