/*
 * Handles camera requests: capturing, cropping or importing photos, routing each new image by its
 * purpose, and managing the camera's idle shutdown. A captured frame is copied into a new
 * Texture2D and stored in the DebugTextureProvider, and the returned id is what every later step
 * passes around, from HandleNewlyCapturedPicture down to the per-purpose Process methods. Those
 * methods write the id into app image state, the pass-play or party game controllers and GUI
 * screens, and for some party game paths send it to the console. Shutdown is driven by
 * CameraTickRequest, which compares the tick time with the last interaction time held in
 * CameraState.
 */
using UnityEngine;


public class CameraRequestProcessor : RequestProcessor {
	public CameraRequestProcessor() {
	}

	public void ProcessRequest( CameraTakePictureRequest zR ) {
		// Take image and convert to Texture2D
		Texture2D image = SystemInterface.CameraController.CaptureImage();
		// The new texture gets its own copy of the captured pixels, and Apply uploads them, so
		// what is stored is not the camera's texture object itself.
		Texture2D bitmapTex = TextureHelper.CreateTexture2DWithSameSettings( image );
		bitmapTex.SetPixels32( image.GetPixels32() );
		bitmapTex.Apply();

		// Store it in the texture container
		string imageCRC = SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreBitmapTexture( bitmapTex, false );

		// Decide what to do with the photo that's now available
		HandleNewlyCapturedPicture( zR.PhotoPurpose, imageCRC );

		// Record telemetry event
		eCameraEffect cameraEffect = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.CurrentCameraEffect;
		// Telemetry reads the effect and direction after the photo has been handled, and sends the
		// purpose as its enum name string.
		eCameraFacingDirection cameraDirection = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.CurrentCameraDirection;
		SystemInterface.TelemetryWorker.SendPhotoTakenEvent( zR.PhotoPurpose.ToString(), cameraEffect, cameraDirection );
	}
	
	/// <summary>
	/// NONE and any unlisted purpose do nothing here, although the caller has already stored the
	/// texture.
	/// </summary>
	private void HandleNewlyCapturedPicture( eCapturedPhotoPurpose zPhotoPurpose, string zTextureId ) {
		switch ( zPhotoPurpose ) {
		case eCapturedPhotoPurpose.PARTY_DRAWING_CANVAS:
			ProcessNewPartyGameDrawingPhoto( zTextureId );
			break;
		case eCapturedPhotoPurpose.PARTY_MIMIC:
			ProcessNewPartyGameMimicPhoto( zTextureId );
			break;
		case eCapturedPhotoPurpose.PARTY_PORTRAIT:
			ProcessNewPartyGameProfilePhoto( zTextureId );
			break;

		case eCapturedPhotoPurpose.PASS_PLAY_DRAWING_CANVAS:
			ProcessPassPlayDrawingPhoto( zTextureId );
			break;

		case eCapturedPhotoPurpose.UGC_DRAWING_CANVAS:
			ProcessNewOfflineDrawingPhoto( zTextureId );
			break;

		case eCapturedPhotoPurpose.PARTY_QUICK_DRAW:
			ProcessNewPartyGameQuickDrawPhoto( zTextureId );
			break;

		case eCapturedPhotoPurpose.NONE:
		default:
			break;
		}
	}

	/// <summary>
	/// Acts only while the Take Photo screen is current; otherwise it returns without changes. The
	/// request's image id goes down the same offline drawing path as a camera capture, then the
	/// photo is marked captured.
	/// </summary>
	public void ProcessRequest( HarvestCameraRollPhotoRequest zR ) {
		TakePhotoScreenState view = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TakePhotoScreenState;
		Dbg.Assert( view != null );
		if ( view == null ) {
			return;
		}

		ProcessNewOfflineDrawingPhoto( zR.ImageId );

		SystemInterface.CameraController.MarkPhotoCaptured();
	}

	public void ProcessRequest( CameraCropImageRequest zR ) {
		TakePhotoScreenState view = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TakePhotoScreenState;
		Dbg.Assert( view != null );
		if ( view == null ) {
			return;
		}

		// The crop always works on the current drawing background image, not on an id carried by
		// the request.
		string originalId = SingletonMonoBehaviour<StateManager>.Instance.AppState.AppImageContainerState.DrawingBackgroundImage.TextureId;

		string croppedId = CreateCroppedDuplicate( originalId, zR.UVRect );

		// The original is removed only after CreateCroppedDuplicate has read from it and stored
		// the copy; the cropped id then replaces it as the background.
		SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture( originalId, false );

		ProcessNewOfflineDrawingPhoto( croppedId );
	}

	public void ProcessRequest( CameraChangeFacingDirectionRequest zR ) {
		SystemInterface.CameraController.ChooseCameraSource( zR.FacingDirection );
	}

	public void ProcessRequest( CameraChangeEffectRequest zR ) {
		SystemInterface.CameraController.ChooseCameraEffect( zR.CameraEffect );
	}

	public void ProcessRequest( CameraChangeIntentRequest zR ) {
		SystemInterface.CameraController.SetCameraIntent( zR.CameraIntent );
	}

	/// <summary>
	/// The drawing background is sent as an image resource together with its effect flag, the
	/// activity is marked as sent, which StartActivityRequest clears again, and the use-pic message
	/// follows.
	/// </summary>
	public void ProcessRequest( CameraUsePicRequest zR ) {
		string drawingCanvasTextureId = SingletonMonoBehaviour<StateManager>.Instance.AppState.AppImageContainerState.DrawingBackgroundImage.TextureId;
		bool effectActive = ! ( SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.CurrentCameraEffect == eCameraEffect.NONE );

		SystemInterface.ConsoleConnectivityWorker.SendImageResource( ClientImageResourceContentTransferMessage.ImageType.DrawingCanvas, drawingCanvasTextureId );
		SystemInterface.ConsoleConnectivityWorker.SendTrophyPhotoFXInfoMessage( drawingCanvasTextureId, effectActive );

		SystemInterface.PartyGameController.SetActivitySent( true );

		SystemInterface.ConsoleConnectivityWorker.SendBackImageUsePic();

		// The capture area is hidden only when the Take Photo screen is current, so this request
		// also works from other screens.
		if ( SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType == eGuiScreenType.TAKE_PHOTO ) {
			SystemInterface.GuiController.Screens.TakePhotoScreenController.ChangeCaptureArea( eTakePhotoScreenCaptureAreaMode.NONE );
		}
	}

	/// <summary>
	/// Puts the Take Photo screen back to the live feed with the drawing capture area, undoing the
	/// areas set by ProcessNewOfflineDrawingPhoto.
	/// </summary>
	public void ProcessRequest( CameraTakePhotoResetViewRequest zR ) {
		SystemInterface.GuiController.Screens.TakePhotoScreenController.ChangeMainArea( eTakePhotoScreenMainAreaMode.SHOWING_MAIN_FEED );
		SystemInterface.GuiController.Screens.TakePhotoScreenController.ChangeCaptureArea( eTakePhotoScreenCaptureAreaMode.DRAWING_FEED );
	}

	public void ProcessRequest( OpenCameraRollRequest zR ) {
		SystemInterface.CameraRollWorker.OpenCameraRollPicker( zR.PopoverScreenRect );
	}

	public void ProcessRequest( CameraTickRequest zR ) {
		CameraState CameraState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;
		eCameraAvailability availability = CameraState.CameraAvailability;

		// Shutdown if necessary
		if ( availability == eCameraAvailability.ON_WITH_SHUTDOWN && CameraState.ShutdownSetting == eCameraShutdownSetting.ON_CAN_TIMEOUT ) {
			float timeLimit = SingletonMonoBehaviour<UnityWebCamManager>.Instance.CameraShutdownTimeLimit;
			float currentTime = zR.Time;
			float lastInteractionTime = CameraState.TimeOfLastCameraInteraction;
			// For example, with a limit of 30, last interaction at 100 and a tick at 130, the
			// elapsed 30 reaches the limit and the camera turns off; a tick at 129.9 does nothing.
			float timeSinceLastInteraction = currentTime - lastInteractionTime;
			if ( timeSinceLastInteraction >= timeLimit ) {
				// Time to turn off
				SystemInterface.CameraController.ChangeShutdownSetting( eCameraShutdownSetting.TURNED_OFF );

				// Close overlay
				SystemInterface.GuiController.OverlaySystem.EnsureOverlayClosed( eGuiOverlayType.CAMERA_EFFECTS_PANEL, false );
			}
		}
	}

	/// <summary>
	/// AllowTimeout chooses between ON_CAN_TIMEOUT, the only setting a tick will time out, and
	/// ON_CANNOT_TIMEOUT.
	/// </summary>
	public void ProcessRequest( CameraShutdownTurnOnRequest zR ) {
		if ( zR.AllowTimeout ) {
			SystemInterface.CameraController.ChangeShutdownSetting( eCameraShutdownSetting.ON_CAN_TIMEOUT );			
		} else {
			SystemInterface.CameraController.ChangeShutdownSetting( eCameraShutdownSetting.ON_CANNOT_TIMEOUT );			
		}
	}

	/// <summary>
	/// Does the same two steps as a tick timeout: setting TURNED_OFF and closing the camera effects
	/// panel.
	/// </summary>
	public void ProcessRequest( CameraShutdownTurnOffRequest zR ) {
		SystemInterface.CameraController.ChangeShutdownSetting( eCameraShutdownSetting.TURNED_OFF );

		// Close overlay
		SystemInterface.GuiController.OverlaySystem.EnsureOverlayClosed( eGuiOverlayType.CAMERA_EFFECTS_PANEL, false );
	}

	public void ProcessRequest( CameraMarkInteractedRequest zR ) {
		SystemInterface.CameraController.MarkCameraAsInteractedWith();
	}

	/// <summary>
	/// Only PARTY_GAME_DRAWING_PHOTO is processed, reusing the drawing-canvas handler with an id
	/// from the request instead of a fresh capture; every other type is ignored.
	/// </summary>
	public void ProcessRequest( CameraProcessImageRequest zR ) {
		switch ( zR.Type ) {
		case CameraProcessImageRequest.eType.PARTY_GAME_DRAWING_PHOTO: {
			ProcessNewPartyGameDrawingPhoto( zR.ImageId );
			break;
		}
		default: {
			// Not handled
			break;
		}
		}
	}

	private bool InPartyGame() {
		PartyGameState partyGameState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState;
		switch ( partyGameState.GameState ) {
		case PartyGameState.ePartyGameState.NONE:
		case PartyGameState.ePartyGameState.GAME_NOT_STARTED:
		case PartyGameState.ePartyGameState.GAME_ENDED:
			return false;
		default:
			return true;
		}
	}

	/// <summary>
	/// Returns early with an error log outside a party game. Otherwise the photo becomes the
	/// background image, is stored with the activity and shown as the polaroid only while a capture
	/// photo activity runs, and is then announced to the top drawer and sent with its effect flag.
	/// </summary>
	private void ProcessNewPartyGameDrawingPhoto( string zTextureId ) {
		// Paranoid check to see that we're in a party game

		if ( ! SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame() ) {
			Debug.LogError( "Party game quick draw photo captured when not in party game!" );
			return;
		}

		// Set on the state

		SystemInterface.AppImageContainerController.SetBackgroundImage( zTextureId );

		// Store with the activity if in the activity

		CapturePhotoActivityState subActivityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as CapturePhotoActivityState;
		if ( subActivityState != null ) {
			SystemInterface.ActivityController.CapturePhotoActivityController.StoreNewPhoto( zTextureId );
			SystemInterface.GuiController.Screens.QuickDrawPhotoScreenController.SetPolaroidTextureId( zTextureId );
		}

		// Send to top drawer

		SystemInterface.ConsoleConnectivityWorker.TopDrawerPhotoTaken();

		// View 3D

		bool effectApplied = ! ( SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.CurrentCameraEffect == eCameraEffect.NONE );
		SystemInterface.ConsoleConnectivityWorker.SendTrophyPhotoFXInfoMessage( zTextureId, effectApplied );
	}

	/// <summary>
	/// Like the drawing photo handler, but it sets no background image and sends nothing to the
	/// console; the photo is stored only while a capture photo activity runs.
	/// </summary>
	private void ProcessNewPartyGameMimicPhoto( string zTextureId ) {
		// Paranoid check to see that we're in a party game

		if ( ! SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame() ) {
			Debug.LogError( "Party game mimic photo captured when not in party game!" );
			return;
		}

		// Store with the activity if in the activity
		
		CapturePhotoActivityState subActivityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as CapturePhotoActivityState;
		if ( subActivityState != null ) {
			SystemInterface.ActivityController.CapturePhotoActivityController.StoreNewPhoto( zTextureId );
			SystemInterface.GuiController.Screens.MimicThisPhotoScreenController.SetPolaroidTextureId( zTextureId );
		}
	}
	
	/// <summary>
	/// Outside a party game this returns without logging. Otherwise the new portrait is set for the
	/// local player, sent to the console with its effect flag and stored as the local portrait id.
	/// </summary>
	private void ProcessNewPartyGameProfilePhoto( string zTextureId ) {
		if ( ! SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame() ) {
			return;
		}

		int localPlayerId = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerId;
		// Both old ids are read before ReceivedPlayerPortrait changes the local player's portrait,
		// so they still name the portrait being replaced and the one previously marked outgoing.
		string previousPortraitId = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer().PlayerPortrait.TextureId;
		// For example, with outgoing portrait A, previous portrait B and new portrait C, B becomes
		// the outgoing portrait and A is scheduled for delayed removal; if the outgoing portrait
		// was already B or C, nothing is removed.
		string outgoingPlayerPortrait = SingletonMonoBehaviour<StateManager>.Instance.AppState.AppImageContainerState.OutgoingPlayerPortrait.TextureId;
		TextureHolder textureHolder = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture( zTextureId );

		// Set local player portrait also sets the state image for the local player
		SystemInterface.PartyGameController.ReceivedPlayerPortrait( localPlayerId, zTextureId, textureHolder );
	
		// Set outgoing player portrait in case we later cancel a transfer that had this in progress
		SystemInterface.AppImageContainerController.SetOutgoingPlayerPortrait( previousPortraitId );

		// Cancel any in progress transfer of the old player portrait
		SystemInterface.ConsoleConnectivityWorker.CancelImageResourceSend( ClientImageResourceContentTransferMessage.ImageType.PlayerPortrait, previousPortraitId );

		// View 3D
		bool effectApplied = ! ( SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.CurrentCameraEffect == eCameraEffect.NONE );

		// Send it
		SystemInterface.ConsoleConnectivityWorker.SendImageResource( ClientImageResourceContentTransferMessage.ImageType.PlayerPortrait, zTextureId );
		SystemInterface.ConsoleConnectivityWorker.SendTrophyPhotoFXInfoMessage( zTextureId, effectApplied );
		SystemInterface.PartyGameController.SetLocalPortraitGUID( zTextureId );

		// Schedule removal of old texture after a delay
		if ( outgoingPlayerPortrait == previousPortraitId || outgoingPlayerPortrait == zTextureId ) {
			// Don't remove anything used in top drawer or by local player at negligible delay
		} else {
			// Remove old portrait (since we may transfer the outgoing portrait id if we get the player portrait request) after a delay writing to console with higher priority system messages
			SingletonMonoBehaviour<DebugTextureProvider>.Instance.DelayedRemoveTexture( outgoingPlayerPortrait, 60, true );
		}
	}

	/// <summary>
	/// Used by camera capture, camera roll import and cropping: sets the background, closes the
	/// effects panel, calls EnsureCameraSettingsAreCorrect with false, and switches the Take Photo
	/// screen to confirming the captured image.
	/// </summary>
	private void ProcessNewOfflineDrawingPhoto( string zTextureId ) {
		SystemInterface.AppImageContainerController.SetBackgroundImage( zTextureId );

		SystemInterface.GuiController.OverlaySystem.EnsureOverlayClosed( eGuiOverlayType.CAMERA_EFFECTS_PANEL, false );

		EnsureCameraSettingsAreCorrect( false );

		SystemInterface.GuiController.Screens.TakePhotoScreenController.ChangeCaptureArea( eTakePhotoScreenCaptureAreaMode.DRAWING_CONFIRMATION );
		SystemInterface.GuiController.Screens.TakePhotoScreenController.ChangeMainArea( eTakePhotoScreenMainAreaMode.SHOWING_CAPTURED_IMAGE );
	}

	/// <summary>
	/// Unlike the offline path it sets no background image and changes no Take Photo screen areas;
	/// the id goes to the pass-play controller instead.
	/// </summary>
	private void ProcessPassPlayDrawingPhoto( string zTextureId ) {
		SystemInterface.PassPlayController.SetDrawingId( zTextureId );

		SystemInterface.GuiController.OverlaySystem.EnsureOverlayClosed( eGuiOverlayType.CAMERA_EFFECTS_PANEL, false );

		EnsureCameraSettingsAreCorrect( false );
	}

	/// <summary>
	/// Same steps as the mimic handler, but the photo is shown on the quick draw screen; no
	/// background image or console message.
	/// </summary>
	private void ProcessNewPartyGameQuickDrawPhoto( string zTextureId ) {
		// Paranoid check to see that we're in a party game

		if ( ! SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame() ) {
			Debug.LogError( "Party game quick draw photo captured when not in party game!" );
			return;
		}

		// Store with the activity if in the activity
		
		CapturePhotoActivityState subActivityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as CapturePhotoActivityState;
		if ( subActivityState != null ) {
			SystemInterface.ActivityController.CapturePhotoActivityController.StoreNewPhoto( zTextureId );
			SystemInterface.GuiController.Screens.QuickDrawPhotoScreenController.SetPolaroidTextureId( zTextureId );
		}
	}
	
	/// <summary>
	/// The output is always 480 by 640 whatever the crop rectangle's size, and SampleUVRect is
	/// asked for exactly that many pixels, which SetPixels needs to fill the new texture.
	/// </summary>
	private string CreateCroppedDuplicate( string zImageId, Rect zCropUVRect ) {

		// Target dimensions of the new texture 

		int textureWidth = 480;
		int textureHeight = 640;

		// Get the original texture
		
		TextureHolder textureHolder = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture( zImageId );
		Texture2D originalTexture = textureHolder.GuaranteedGetTexture();

		// Get require pixels

		Color[] pixels = originalTexture.SampleUVRect( zCropUVRect, textureWidth, textureHeight );

		// Store a new texture from the pixels
		
		Texture2D croppedTexture = TextureHelper.CreateTexture2DWithSameSettings( textureWidth, textureHeight, originalTexture );
		croppedTexture.SetPixels( pixels );
		croppedTexture.Apply();

		// Store the cropped texture as an ID
		
		string croppedId = SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreBitmapTexture( croppedTexture, false );

		// The returned id names a new stored texture; the caller is left to remove the original.
		return croppedId;
	}
}
