/*
 * Base for request processors: holds the controller provider each processor is given through
 * SetSystemInterfaceReference, reads app and UGC state from the StateManager singleton on every
 * access, and shares drawing and camera helpers. SetSystemInterfaceReference must run before the
 * helpers are used, since they reach the controllers through it.
 */
using UnityEngine;


public abstract class RequestProcessor {
	/// <summary>
	/// Clips loaded when drawing starts: start, loop and stop events for the brush, spray can and
	/// eraser.
	/// </summary>
	private static readonly SoundEvent.eSoundEvent[] DRAWING_SOUNDS = {
		SoundEvent.eSoundEvent.START_DRAW_BRUSH, SoundEvent.eSoundEvent.DRAW_BRUSH, SoundEvent.eSoundEvent.STOP_DRAW_BRUSH,
		SoundEvent.eSoundEvent.START_DRAW_SPRAY_CAN, SoundEvent.eSoundEvent.DRAW_SPRAY_CAN, SoundEvent.eSoundEvent.STOP_DRAW_SPRAY_CAN,
		SoundEvent.eSoundEvent.START_DRAW_ERASE, SoundEvent.eSoundEvent.DRAW_ERASE, SoundEvent.eSoundEvent.STOP_DRAW_ERASE
	};

	protected IRequestProcessorControllerProvider SystemInterface { get; private set; }

	protected AppState AppState { get { return SingletonMonoBehaviour<StateManager>.Instance.AppState; } }

	protected UGCState UGCState { get { return SingletonMonoBehaviour<StateManager>.Instance.UGCState; } }

	public virtual void SetSystemInterfaceReference( IRequestProcessorControllerProvider zRequestProcessorInterface ) {
		SystemInterface = zRequestProcessorInterface;
	}

	protected void LoadDrawingActivitySounds() {
		foreach ( SoundEvent.eSoundEvent soundEvent in DRAWING_SOUNDS ) {
			SystemInterface.SoundWorker.LoadClip( soundEvent );
		}
	}

	protected void StartDrawingActivity() {
		SystemInterface.ActivityController.StartActivity( eActivityType.DRAWING );
		LoadDrawingActivitySounds();
		SystemInterface.TelemetryWorker.DrawingStarted();
	}

	// Ends a stroke that is still in progress and silences its sounds
	protected void SafeStopDrawing() {
		DrawingActivityState drawingActivityState = AppState.ActivityStateContainer.ActivityState as DrawingActivityState;
		// Does nothing unless the activity is drawing and a stroke is in progress, so calling it
		// twice is harmless.
		if ( drawingActivityState == null || drawingActivityState.DrawingState != eDrawingState.DRAWING ) {
			return;
		}

		// The open stroke is closed with an END event before the looping draw sounds are stopped.
		SystemInterface.ActivityController.DrawingActivityController.Draw( DrawingScreenDrawEventArgs.eStrokeType.END, Vector2.zero );

		SystemInterface.SoundWorker.StopSound( SoundEvent.eSoundEvent.DRAW_BRUSH );
		SystemInterface.SoundWorker.StopSound( SoundEvent.eSoundEvent.DRAW_SPRAY_CAN );
		SystemInterface.SoundWorker.StopSound( SoundEvent.eSoundEvent.DRAW_ERASE );
		SystemInterface.SoundWorker.StopRubberMovement();
	}

	// Brings the camera state in line with what the current screen and overlays need
	protected void EnsureCameraSettingsAreCorrect( bool zScreenChanged ) {
		// With no current screen nothing is compared or changed.
		if ( AppState.GuiState.CurrentScreen == null ) {
			return;
		}

		CameraState cameraState = AppState.CameraState;
		CameraController cameraController = SystemInterface.CameraController;

		eCameraAvailability availability = CameraSettingsHelper.ManageDesiredCameraAvailability();
		// When availability already matches and the screen changed, the camera is only marked as
		// interacted with; a change of availability skips that mark.
		if ( cameraState.CameraAvailability != availability ) {
			cameraController.ChangeCameraAvailability( availability );
		} else if ( zScreenChanged ) {
			cameraController.MarkCameraAsInteractedWith();
		}

		// Effect and facing direction are each changed only when they differ from CameraState, so
		// repeat calls make no controller calls.
		eCameraEffect effect = CameraSettingsHelper.ManageDesiredCameraEffects();
		if ( cameraState.CurrentCameraEffect != effect ) {
			cameraController.ChooseCameraEffect( effect );
		}

		eCameraFacingDirection direction = CameraSettingsHelper.ManageDesiredCameraFacingDirection();
		if ( cameraState.CurrentCameraDirection != direction ) {
			cameraController.ChooseCameraSource( direction );
		}

		if ( CameraSettingsHelper.ShouldCloseCameraEffectsOverlay() ) {
			SystemInterface.GuiController.OverlaySystem.EnsureOverlayClosed( eGuiOverlayType.CAMERA_EFFECTS_PANEL, false );
		}
	}
}
