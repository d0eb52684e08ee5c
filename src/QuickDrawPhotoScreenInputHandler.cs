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
public class QuickDrawPhotoScreenInputHandler : InputHandler
{
    private const int REMAINING_DRAWINGS_OFFSET = 1;

    public QuickDrawPhotoScreenInputHandler()
    {
    }

    #region EventHandling

    //NOTE this event happens when the confirm screen button is pressed. 
    public void HandleEvent(QuickDrawPhotoScreenConfirmButtonClickedEventArgs zE)
    {
        // The confirm button serves two flows. Only the QUICK_DRAW_PHOTO party state sends the
        // quick draw photo; every other state is treated as the drawing take-photo flow.
        bool isInQuickDraw = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.GameState == PartyGameState.ePartyGameState.QUICK_DRAW_PHOTO;

        if(isInQuickDraw == true)
        {
            QuickDrawPhotoFinished();
        }

        else
        {
            DrawingTakePhotoFinished();
        }  
    }

    public void HandleEvent(QuickDrawPhotoScreenGenericButtonClickedEventArgs zE)
    {
        switch (zE.Type)
        {
            case eQuickDrawPhotoScreenButtonType.CAPTURE:
                HandleCaptureButtonClick();
                break;
            case eQuickDrawPhotoScreenButtonType.EFFECTS_PANEL:
                HandleEffectsButtonClick();
                break;
            default:
                break;
        }
    }

    public void HandleEffectsButtonClick()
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

        // Interaction is marked and the click sound played whether the panel was opened or closed.
        SystemInterface.ProcessRequest(new CameraMarkInteractedRequest());
        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED));
    }
    #endregion

    #region Helper Methods
    private void HandleCaptureButtonClick()
    {
        // Capture acts only while the current screen is a QuickDrawPhotoScreenState. Otherwise
        // nothing is requested, not even closing the effects panel.
        QuickDrawPhotoScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as QuickDrawPhotoScreenState;

        if (state == null)
        {
            return;
        }

        // close overlays (effects, sharing) here
        SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL));

        // Defaults to quick draw. It switches to the drawing canvas purpose only when the party
        // state is DRAWING_TAKE_PHOTO and the round type is PLAYER_DRAWING.
        eCapturedPhotoPurpose photoType = eCapturedPhotoPurpose.PARTY_QUICK_DRAW;

        bool isPartyDrawing = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.GameState == PartyGameState.ePartyGameState.DRAWING_TAKE_PHOTO
            && SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType == RoundTypeEnumUtil.eRoundType.PLAYER_DRAWING;

        if (isPartyDrawing)
        {
            photoType = eCapturedPhotoPurpose.PARTY_DRAWING_CANVAS;
        }


        // if this is a party drawing or quick draw, show a hint to the player to flick the send button after taking a photo
        switch (photoType)
        {
            case eCapturedPhotoPurpose.PARTY_DRAWING_CANVAS:
            case eCapturedPhotoPurpose.PARTY_MIMIC:
            case eCapturedPhotoPurpose.PARTY_QUICK_DRAW:
                SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.FLICK_CONFIRM_SEND));
                break;
            default:
                break;
        }
        // The flick hint and the effects panel close are both requested before the picture
        // request.
        SystemInterface.ProcessRequest(new CameraTakePictureRequest(photoType));
        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TAKE_PHOTO));
      }

    private void QuickDrawPhotoFinished()
    {
        // Precondition: the running activity is a CapturePhotoActivityState that holds a captured
        // photo. The texture id must be read before StopActivityRequest ends that activity.
        var captureState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as CapturePhotoActivityState;
        string textureId = captureState.CapturedPhoto.TextureId;
       
        SystemInterface.ProcessRequest(new PartyGameSendQuickDrawPhotoRequest(textureId));
        SystemInterface.ProcessRequest(new StopActivityRequest());

        // No small camera since we don't want to show the products infront of a live feed
        LookAtTvHoldingScreenInitialConfiguration config = LookAtTvHoldingScreenInitialConfiguration.WithoutSmallCamera.Clone();
        // The config is a clone of the shared WithoutSmallCamera preset, so this screen change
        // gets its own instance.
        SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.LOOK_AT_TV_HOLDING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, config, GuiChangeScreenRequest.eChangePriority.NORMAL));
    }

    private void DrawingTakePhotoFinished()
    {
        // The photo is used while the capture activity is still running; stopping comes after.
        SystemInterface.ProcessRequest(new CameraUsePicRequest());
        SystemInterface.ProcessRequest(new StopActivityRequest());

        HoldingScreenInitialConfiguration config = HoldingScreenInitialConfiguration.WithoutSmallCamera.Clone();
        SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.GENERAL_HOLDING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, config, GuiChangeScreenRequest.eChangePriority.NORMAL));

    }

    #endregion
}
