/*
 * Handles activity and drawing requests by forwarding them to the activity, GUI, sound and
 * telemetry controllers reached through SystemInterface. Starting or stopping an activity first
 * tears down any running one through StopCurrentActivity, which reads the current ActivityState
 * from the StateManager singleton. Draw requests pass each stroke point to the drawing controller,
 * then drive tool-specific sounds by stroke phase: FIRST starts looping sounds, CONTINUED and
 * CONTINUED_OUT_OF_FRAME retune them through UpdateDrawingSpeed, and END stops them. Nothing is
 * cached between requests; handlers that need drawing state read it from the StateManager each
 * time.
 */
using UnityEngine;


public class ActivityRequestProcessor : RequestProcessor {
	public ActivityRequestProcessor() {
	}

	public void ProcessRequest( LoadDrawingSoundsRequest zR ) {
		LoadDrawingActivitySounds();
	}

	/// <summary>
	/// The running activity is stopped before the new one starts, and DRAWING goes through
	/// StartDrawingActivity instead of the generic controller call. The party game's activity-sent
	/// flag is then cleared for the new activity; CameraUsePicRequest in the camera processor sets
	/// it back to true.
	/// </summary>
	public void ProcessRequest( StartActivityRequest zR ) {
		StopCurrentActivity();

		if ( zR.ActivityType == eActivityType.DRAWING ) {
			StartDrawingActivity();
		} else {
			SystemInterface.ActivityController.StartActivity( zR.ActivityType );
		}

		SystemInterface.PartyGameController.SetActivitySent( false );
	}

	public void ProcessRequest( StopActivityRequest zR ) {
		StopCurrentActivity();
	}

	/// <summary>
	/// Drawing is stopped unconditionally first, so it happens even when no activity is running; a
	/// null ActivityState then returns before any telemetry or controller stop. The
	/// drawing-finished telemetry event is sent only for a DRAWING activity, and it is sent before
	/// StopActivity is called.
	/// </summary>
	private void StopCurrentActivity() {
		SafeStopDrawing();

		ActivityState activityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState;
		if ( activityState == null ) {
			return; // Inactive
		}

		if ( activityState.ActivityType == eActivityType.DRAWING ) {
			SystemInterface.TelemetryWorker.SendDrawingFinishedEvent();
		}

		SystemInterface.ActivityController.StopActivity();
	}

	public void ProcessRequest( ChangeDrawingToolRequest zR ) {
		SystemInterface.ActivityController.DrawingActivityController.ChangeTool( zR.ToolType );
	}

	public void ProcessRequest( ChangeDrawingColourPaletteRequest zR ) {
		SystemInterface.ActivityController.DrawingActivityController.ChangeColourPaletteType( zR.PaletteType );
	}

	public void ProcessRequest( ChangeDrawingColourRequest zR ) {
		SystemInterface.ActivityController.DrawingActivityController.ChangeColour( zR.Colour );
	}

	/// <summary>
	/// Only the two listed types act; any other value falls through the switch with no effect.
	/// </summary>
	public void ProcessRequest( DrawingToolSizeSelectorRequest zR ) {
		switch ( zR.Type ) {
		case DrawingToolSizeSelectorRequest.eType.ENSURE_SHOWING:
			SystemInterface.GuiController.Screens.DrawingScreenController.EnsureSizeSelectorShowing();
			break;
		case DrawingToolSizeSelectorRequest.eType.ENSURE_HIDDEN:
			SystemInterface.GuiController.Screens.DrawingScreenController.EnsureSizeSelectorHidden();
			break;
		}
	}

	/// <summary>
	/// When the current activity is not a drawing activity this returns with no telemetry, drawing
	/// or sound. Otherwise the tool and size are sent to telemetry on every request, PAN included,
	/// before the tool switch.
	/// </summary>
	public void ProcessRequest( DrawingActivityDrawRequest zR ) {
		DrawingActivityState subActivityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as DrawingActivityState;

		if ( subActivityState == null ) {
			return;
		}

		eDrawingToolType tool = subActivityState.ToolState.CurrentTool;
		eDrawingToolSize toolSize = subActivityState.ToolState.CurrentToolSize.Value;

		SystemInterface.TelemetryWorker.DrawingToolUsed( tool, toolSize );

		// PAN breaks out of the switch and so still reaches the debug texture save or delay at the
		// end, while any unlisted tool returns before it. BRUSH, SPRAY and ERASER all pass the
		// point to Draw before adjusting sound.
		switch ( tool ) {
		case eDrawingToolType.PAN:
			break;
		case eDrawingToolType.BRUSH:
			SystemInterface.ActivityController.DrawingActivityController.Draw( zR.Type, zR.Pos );

			// FIRST plays a one-shot start sound plus the looping brush sound with a fade-in,
			// CONTINUED sets the loop's pitch and volume from the current speed,
			// CONTINUED_OUT_OF_FRAME does the same with speed forced to zero, and END plays the
			// stop sound and fades the loop out.
			switch (zR.Type) {
			case DrawingScreenDrawEventArgs.eStrokeType.FIRST:
				SystemInterface.SoundWorker.PlaySound( SoundEvent.eSoundEvent.START_DRAW_BRUSH );
				SystemInterface.SoundWorker.PlaySound( SoundEvent.eSoundEvent.DRAW_BRUSH, 0.0f, SoundEvent.DRAWING_FADE_IN_DURATION );
				break;

			case DrawingScreenDrawEventArgs.eStrokeType.CONTINUED:
				UpdateDrawingSpeed( true );
				break;

			case DrawingScreenDrawEventArgs.eStrokeType.CONTINUED_OUT_OF_FRAME:
				UpdateDrawingSpeed( false );
				break;

			case DrawingScreenDrawEventArgs.eStrokeType.END:
				SystemInterface.SoundWorker.PlaySound( SoundEvent.eSoundEvent.STOP_DRAW_BRUSH );
				// The brush fades out over BRUSH_DRAWING_FADE_OUT_DURATION, while spray and eraser
				// use DRAWING_FADE_OUT_DURATION.
				SystemInterface.SoundWorker.StopSound( SoundEvent.eSoundEvent.DRAW_BRUSH, SoundEvent.BRUSH_DRAWING_FADE_OUT_DURATION );
				break;
			}

			
			break;
		case eDrawingToolType.SPRAY:
			SystemInterface.ActivityController.DrawingActivityController.Draw( zR.Type, zR.Pos );

			switch (zR.Type) {
			case DrawingScreenDrawEventArgs.eStrokeType.FIRST:
				SystemInterface.SoundWorker.PlaySound(SoundEvent.eSoundEvent.START_DRAW_SPRAY_CAN);
				SystemInterface.SoundWorker.PlaySound(SoundEvent.eSoundEvent.DRAW_SPRAY_CAN, 0.0f, SoundEvent.DRAWING_FADE_IN_DURATION);
				break;

			case DrawingScreenDrawEventArgs.eStrokeType.CONTINUED:
				UpdateDrawingSpeed(true);
				break;

			case DrawingScreenDrawEventArgs.eStrokeType.CONTINUED_OUT_OF_FRAME:
				UpdateDrawingSpeed(false);
				break;

			case DrawingScreenDrawEventArgs.eStrokeType.END:
				SystemInterface.SoundWorker.PlaySound(SoundEvent.eSoundEvent.STOP_DRAW_SPRAY_CAN);
				SystemInterface.SoundWorker.StopSound(SoundEvent.eSoundEvent.DRAW_SPRAY_CAN, SoundEvent.DRAWING_FADE_OUT_DURATION);
				break;
			}
			break;
		case eDrawingToolType.ERASER:
			SystemInterface.ActivityController.DrawingActivityController.Draw( zR.Type, zR.Pos );

			switch( zR.Type ) {
			case DrawingScreenDrawEventArgs.eStrokeType.FIRST:
				// The eraser has no start or stop one-shot; it only fades its loop in here and out
				// on END.
				SystemInterface.SoundWorker.PlaySound( SoundEvent.eSoundEvent.DRAW_ERASE, 0.0f, SoundEvent.DRAWING_FADE_IN_DURATION );
				break;

			case DrawingScreenDrawEventArgs.eStrokeType.CONTINUED:
				UpdateDrawingSpeed( true );
				// Only the eraser also reports the stroke position to the sound worker while
				// continuing, and its END stops that rubber movement.
				SystemInterface.SoundWorker.UpdateRubberMovementPosition( zR.Pos );
				break;

			case DrawingScreenDrawEventArgs.eStrokeType.CONTINUED_OUT_OF_FRAME:
				UpdateDrawingSpeed( false );
				break;

			case DrawingScreenDrawEventArgs.eStrokeType.END:
				SystemInterface.SoundWorker.StopSound( SoundEvent.eSoundEvent.DRAW_ERASE, SoundEvent.DRAWING_FADE_OUT_DURATION );
				SystemInterface.SoundWorker.StopRubberMovement();
				break;
			}
			break;
		default:
			return; // This tool doesn't change the actual drawing
		}

		// END saves the debug drawing texture once the stroke is finished; every other stroke
		// phase calls Delay instead.
		if ( zR.Type == DrawingScreenDrawEventArgs.eStrokeType.END ) {
			DebugDrawingTextureUtility.Save();
		} else {
			DebugDrawingTextureUtility.Delay();
		}
	}

	public void ProcessRequest( ChangeDrawingToolSizeRequest zR ) {
		SystemInterface.ActivityController.DrawingActivityController.ChangeToolSize( zR.ToolSize );
	}

	/// <summary>
	/// A successful request undoes the last stroke and records the use; an unsuccessful one leaves
	/// the drawing alone and records only that the undo limit was hit.
	/// </summary>
	public void ProcessRequest( DrawingActivityUndoRequest zR ) {
		if ( zR.Success ) {
			SystemInterface.ActivityController.DrawingActivityController.UndoLastStroke();

			SystemInterface.TelemetryWorker.UndoUsed();
		} else {
			SystemInterface.TelemetryWorker.UndoFailedDueToLimit();
		}
	}

	public void ProcessRequest( DrawingScreenChangeConfirmationModeRequest zR ) {
		SystemInterface.GuiController.Screens.DrawingScreenController.SetConfirmationAreaMode( zR.ConfirmationMode );
	}

	public void ProcessRequest( TextEntryScreenChangeCurrentModeRequest zR ) {
		SystemInterface.GuiController.Screens.TextEntryScreenController.SetTextEntryScreenMode( zR.Mode );
	}
	
	// Private

	private void UpdateDrawingSpeed(bool zStrokeInsideFrame) {
		// The tool is re-read from the drawing state rather than passed in, and the method returns
		// early if the activity is no longer a drawing activity.
		DrawingActivityState subActivityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as DrawingActivityState;
		
		if ( subActivityState == null ) {
			return;
		}
		
		eDrawingToolType tool = subActivityState.ToolState.CurrentTool;
		float speed = SingletonMonoBehaviour<DrawingUtil>.Instance.DrawingSpeed;

		// Speed must be zero if the stroke is outside the frame
		if ( ! zStrokeInsideFrame ) {
			speed = 0.0f;
		}

		// Get the sound event
		SoundEvent.eSoundEvent soundEvent = SingletonMonoBehaviour<DrawingSpeedUtil>.Instance.GetSoundEventForToolType( tool );

		// Convert to sound system values
		float pitchProportion = SingletonMonoBehaviour<DrawingSpeedUtil>.Instance.GetSpeedAsProportionForToolType( tool, speed );
		// Volume is derived from the pitch proportion rather than from the raw speed, so for
		// example a stroke outside the frame gives speed 0, and both pitch and volume come from
		// that zero.
		float volume = SingletonMonoBehaviour<DrawingSpeedUtil>.Instance.EvaluateVolumeBasedOnPitchProportion( tool, pitchProportion );

		// Set pitch & volume
		SystemInterface.SoundWorker.UpdateSoundPitchAndVolume( soundEvent, pitchProportion, volume );
	}
}
