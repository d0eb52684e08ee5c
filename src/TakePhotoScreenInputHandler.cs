using System;
using System.Linq;
using UnityEngine;

/*
 * NOTES:
 * - When this screen is shown, the drawing capturing is already started for you. 
 * - To access the overlay state for the effects panel (it is shown on this screen like on the others)
 *      You can get it from the overlay state container, via the appstate like so
 * var state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.CAMERA_EFFECTS_PANEL) as CameraEffectsPanelOverlayState;
 * 
 
 */

/// <summary>
/// Here we will write game specific input handling for the game specific screen that has no corresponding
/// state and will therefore not be handled in the general GUI input handler :)
/// </summary>
public class TakePhotoScreenInputHandler : InputHandler
{
    public TakePhotoScreenInputHandler()
    {

    }

    #region EventHandling
    public void HandleEvent(TakePhotoScreenGenericButtonClickedEventArgs zE)
    {
        // NOTE: The english implementers notes here pass the enum that is included in the event arg into the event 
        // and include the eTakePhotoScreenButtonType enum for later expansion but there is only one button right now. 
        // So just make sure you are listing all the use cases properly.
        TakePhotoScreenState screenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TakePhotoScreenState;

        // screenState is null when the current screen is not a TakePhotoScreenState. CAPTURE is
        // the only case that checks it before use.
        switch (zE.Type)
        {
            case eTakePhotoScreenButtonType.CANCEL_PHOTO:
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED));

                // Cancel resets the camera view and closes the slide-to-confirm overlay. The
                // effects panel is left as it is.
                SystemInterface.ProcessRequest(new CameraTakePhotoResetViewRequest());
                SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.SLIDE_TO_CONFIRM));
                break;

            case eTakePhotoScreenButtonType.CAPTURE:
                Dbg.Assert(screenState != null);

                // After the assert, a missing screen state returns without closing overlays or
                // taking a picture.
                if (screenState == null)
                {
                    return;
                }

                // close overlays (effects, sharing) here
                SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));

                // The purpose on this screen is always UGC_DRAWING_CANVAS. The effects panel is
                // closed before the picture is requested.
                SystemInterface.ProcessRequest(new CameraTakePictureRequest(eCapturedPhotoPurpose.UGC_DRAWING_CANVAS));
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TAKE_PHOTO));
                break;

            case eTakePhotoScreenButtonType.EFFECTS_PANEL:
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED));
                HandleEffectsButtonClicked();
                break;

            case eTakePhotoScreenButtonType.SWITCH_CAMERA:
                // Toggling the camera hasn't ever been tested on iPad since it doesn't have that functionallity currently. 
                // In fact the switch cameras button is disabled on this screen so if it gets hit something must have failed/gone wrong
                eCameraFacingDirection currentDir = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.CurrentCameraDirection;
                // FRONT_FACING flips to REAR_FACING; any other direction flips to FRONT_FACING.
                eCameraFacingDirection newDir = ((currentDir == eCameraFacingDirection.FRONT_FACING) ? eCameraFacingDirection.REAR_FACING : eCameraFacingDirection.FRONT_FACING);
                SystemInterface.ProcessRequest(new CameraChangeFacingDirectionRequest(newDir));

                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED));
                break;

            case eTakePhotoScreenButtonType.USE_PIC:
                HandleUsePhotoEvent();
                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED));

                break;
            // A flick confirm takes the same path as USE_PIC but plays no click sound.
            case eTakePhotoScreenButtonType.USE_PIC_FLICK:
                HandleUsePhotoEvent();
                break;

            case eTakePhotoScreenButtonType.EDIT_PICTURE:
                // toggle the photo editing state. UI will listen in for the display of the buttons and crops taking place.
                if(screenState.IsImageEditActive)
                {
                    SystemInterface.ProcessRequest(new TakePhotoScreenToggleEditImageRequest(TakePhotoScreenToggleEditImageRequest.eType.STOP_EDITING));
                }
                else
                {
                    SystemInterface.ProcessRequest(new TakePhotoScreenToggleEditImageRequest(TakePhotoScreenToggleEditImageRequest.eType.START_EDITING));
                }

                SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CROP_BUTTON_CLICKED));
                break;

            default:
                break;
        }
    }

    public void HandleEvent(TakePhotoScreenCameraRollButtonClickedEventArgs zE)
    {
        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED));
        SystemInterface.ProcessRequest(new OpenCameraRollRequest(zE.ButtonScreenRect));
    }

    public void HandleEvent(TakePhotoScreenCropRectChangeEventArgs zE)
    {
        // Only the proposed rect is stored here. HandleUsePhotoEvent reads ProposedCropUVRect back
        // from the screen state when the photo is used.
        SystemInterface.ProcessRequest(new TakePhotoScreenChangeProposedCropRectRequest(zE.UVRect));
    }
    #endregion

    #region Helper Methods
    // Should probably collapse this similar functionallity for all relevant screens
    private void HandleUsePhotoEvent()
    {
        TakePhotoScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TakePhotoScreenState;

        Dbg.Assert(state != null);
 
        // Precondition: the current screen is a TakePhotoScreenState. The crop is requested before
        // the intent is cleared and before the screen changes to DRAWING.
        var rect = state.ProposedCropUVRect; 
        SystemInterface.ProcessRequest(new CameraCropImageRequest(rect));

        
		// Especially the ChallengeDrawing here must be cloned
        DrawingScreenInitialConfiguration configuration = DrawingScreenInitialConfiguration.Clone(DrawingScreenInitialConfiguration.ChallengeDrawing);
        // Order: the camera intent is cleared, the photo is confirmed, then the screen and
        // tutorial change.
        SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.NONE));
        SystemInterface.ProcessRequest(new UgcConfirmDrawingPhotoRequest());
        SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.DRAWING, eGuiScreenTransitionType.TAKE_PHOTO_OUTRO_TO_UGC_DRAWING, eGuiScreenTransitionType.STANDARD_VANILLA, configuration));
        SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.DRAWING));
    }

    private void HandleEffectsButtonClicked()
    {
        CameraEffectsPanelOverlayState effectsPanelState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.CAMERA_EFFECTS_PANEL) as CameraEffectsPanelOverlayState;

        // Clicks are dropped while the panel is in a transition. A null panel state does not block
        // the toggle.
        if(effectsPanelState != null && effectsPanelState.IsMidTransition)
        {
            return;
        }

        bool isCameraEffectsPanelOverlayOpen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.CAMERA_EFFECTS_PANEL);

        if (isCameraEffectsPanelOverlayOpen == true)
        {
            SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));
        }
        else
        {
            SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));
        }

        SystemInterface.ProcessRequest(new CameraMarkInteractedRequest());
        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED));
    }
    #endregion
}
