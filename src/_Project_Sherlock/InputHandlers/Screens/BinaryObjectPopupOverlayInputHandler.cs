/*
 * Handles the two buttons of the popup that asks what to do with a work-in-progress creation. Both
 * buttons close the popup and play the options button sound. Confirm also deletes the draft for
 * the event's challenge type and plays a delayed trash sound. When the event carries a challenge
 * id, confirm then starts a new drawing or writing creation for that challenge.
 */
using System;

public class BinaryObjectPopupOverlayInputHandler : InputHandler
{
    public BinaryObjectPopupOverlayInputHandler()
    {
    }

    public void HandleEvent(BinaryObjectPopupConfirmButtonClickedEventArgs zE)
    {
        // confirm can be either starting new ugc or just deleting work in progress
        SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.BINARY_OBJECT_POPUP));
        // The delete is requested before StartNewUgc runs, so on a confirm with a challenge id the
        // old draft's removal is asked for ahead of the new creation.
        SystemInterface.ProcessRequest(new UGCDeleteWiPRequest(zE.Type));

        // if new challenge ID then start new ugc
        if (!string.IsNullOrEmpty(zE.ChallengeId))
        {
            StartNewUgc(zE.Type, zE.ChallengeId);
        }

        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.OPTIONS_BUTTONS, 0f, 0f));
        // The trash sound uses SoundEvent.TRASH_DELAY as its delay and is requested on every
        // confirm, whether or not a new creation started.
        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.TRASH_UGC, 0f, SoundEvent.TRASH_DELAY));
    }

    public void HandleEvent(BinaryObjectPopupCancelButtonClickedEventArgs zE)
    {
        SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.BINARY_OBJECT_POPUP));
        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.OPTIONS_BUTTONS, 0f, 0f));
    }

    private void StartNewUgc(eUgcChallengeType zChallengeType, string zChallengeId)
    {
        switch (zChallengeType)
        {
            case eUgcChallengeType.DRAWING:
                SystemInterface.ProcessRequest(new UgcStartDrawingCreationRequest(eUgcCreationGenesis.CHALLENGE, zChallengeId));
                // Drawing also switches to the rear camera with the UGC intent before opening the
                // take-photo screen. Writing goes straight to the text entry screen, and any other
                // type starts nothing.
                SystemInterface.ProcessRequest(new CameraChangeFacingDirectionRequest(eCameraFacingDirection.REAR_FACING));
                SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.UGC));
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.TAKE_PHOTO, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, TakePhotoScreenInitialConfiguration.ChallengeDrawingPhoto, GuiChangeScreenRequest.eChangePriority.NORMAL));
                break;

            case eUgcChallengeType.WRITING:
                TextEntryScreenInitialConfiguration configuration = TextEntryScreenInitialConfiguration.ChallengeTextEntry;
                SystemInterface.ProcessRequest(new UgcStartWritingCreationRequest(eUgcCreationGenesis.CHALLENGE, zChallengeId));
                SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.TEXT_ENTRY, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, configuration, GuiChangeScreenRequest.eChangePriority.NORMAL));
                break;

            default:
                break;
        }
    }
}
