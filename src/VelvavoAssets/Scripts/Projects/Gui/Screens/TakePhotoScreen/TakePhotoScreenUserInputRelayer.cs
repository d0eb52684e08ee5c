/*
 * Turns take-photo screen widgets into typed input events. Buttons come from a per-device holder
 * and the crop, flick and zoom-sound sources come from a shared holder; the base relayer exposes
 * both through DeviceSpecificInputs and SharedInputs. Awake registers a handler on each source.
 * Each handler raises one or two event args on the inherited userInputEvent: button-type args for
 * clicks and the flick, a crop-rect args for crop changes, and sound play or stop args for flick
 * and zoom feedback.
 */
using System;
using UnityEngine;

/// <summary>
/// Buttons whose click events RegisterHandlers subscribes to. The camera-roll button raises its own
/// args type rather than a plain click.
/// </summary>
[Serializable]
public class TakePhotoScreenDeviceSpecificUserInputs
{
    [SerializeField] public GuiSimpleButtonView captureButton;
    [SerializeField] public GuiSimpleButtonView effectsPanelButton;
    [SerializeField] public GuiSimpleButtonView confirmPicButton;
    [SerializeField] public GuiSimpleButtonView editPicButton;
    [SerializeField] public GuiSimpleButtonView cancelPhotoButton;
    [SerializeField] public GuiSimpleButtonView switchCameraButton;
    [SerializeField] public TakePhotoScreenCameraRollButtonView openCameraRollButton;
}

/// <summary>
/// Shared crop, flick and zoom sources; their events are relayed next to the button clicks.
/// </summary>
[Serializable]
public class TakePhotoScreenSharedUserInputs
{
    [SerializeField] public GuiTextureZoomableImageView zoomableImageForCropping;
    [SerializeField] public GuiFlickTakePhotoPolaroidScreenView flickConfirmView;
    [SerializeField] public TakePhotoCropZoomableImageView cropView;
}

public class TakePhotoScreenUserInputRelayer : GuiUserInputRelayer< TakePhotoScreenDeviceSpecificUserInputs, TakePhotoScreenSharedUserInputs >
{
    /// <summary>
    /// Handlers are registered once here, so every referenced field must already be assigned when
    /// this object wakes.
    /// </summary>
    protected virtual void Awake()
    {
        RegisterHandlers();
    }

    private void RegisterHandlers()
    {
        TakePhotoScreenDeviceSpecificUserInputs deviceSpecificInputs = DeviceSpecificInputs;

        deviceSpecificInputs.captureButton.ButtonClickedEvent.RegisterListener(HandleCaptureButtonClick);
        deviceSpecificInputs.effectsPanelButton.ButtonClickedEvent.RegisterListener(HandleEffectsPanelButtonClick);
        deviceSpecificInputs.confirmPicButton.ButtonClickedEvent.RegisterListener(HandleUsePicButtonClick);
        deviceSpecificInputs.editPicButton.ButtonClickedEvent.RegisterListener(HandleEditPictureButtonClick);
        deviceSpecificInputs.cancelPhotoButton.ButtonClickedEvent.RegisterListener(HandleCancelPhotoButtonClick);
        deviceSpecificInputs.openCameraRollButton.ButtonClickedEvent.RegisterListener(HandleCameraRollButtonClick);
        deviceSpecificInputs.switchCameraButton.ButtonClickedEvent.RegisterListener(HandleSwitchCameraButtonClick);

        TakePhotoScreenSharedUserInputs sharedInputs = SharedInputs;
        sharedInputs.zoomableImageForCropping.VisibleUVRectChangeEvent.RegisterListener(HandleCropRectChangeEvent);
        sharedInputs.flickConfirmView.FlickConfirmFinishedEvent.RegisterListener(HandleFlickConfirm);
        sharedInputs.cropView.UpdateZoomSoundEvent.RegisterListener(HandleCropZoomSound);
        sharedInputs.flickConfirmView.FlickWillSucceedEvent.RegisterListener(HandleFlickWillSucceed);
    }

    private void HandleFlickWillSucceed()
    {
        // Plays the swipe-confirm sound as soon as the flick is known to succeed, before the flick
        // finishes.
        userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CONFIRM_SWIPE, eSoundAction.PLAY));
    }

    public void HandleCaptureButtonClick()
    {
        userInputEvent.Trigger(new TakePhotoScreenGenericButtonClickedEventArgs(eTakePhotoScreenButtonType.CAPTURE));
    }

    public void HandleEffectsPanelButtonClick()
    {
        userInputEvent.Trigger(new TakePhotoScreenGenericButtonClickedEventArgs(eTakePhotoScreenButtonType.EFFECTS_PANEL));
    }

    public void HandleSwitchCameraButtonClick()
    {
        userInputEvent.Trigger(new TakePhotoScreenGenericButtonClickedEventArgs(eTakePhotoScreenButtonType.SWITCH_CAMERA));
    }

    public void HandleUsePicButtonClick()
    {
        userInputEvent.Trigger(new TakePhotoScreenGenericButtonClickedEventArgs(eTakePhotoScreenButtonType.USE_PIC));
    }

    private void HandleEditPictureButtonClick()
    {
        userInputEvent.Trigger(new TakePhotoScreenGenericButtonClickedEventArgs(eTakePhotoScreenButtonType.EDIT_PICTURE));
    }

    /// <summary>
    /// Passes the camera-roll args through unchanged instead of wrapping them in a button-type
    /// event.
    /// </summary>
    private void HandleCameraRollButtonClick(TakePhotoScreenCameraRollButtonClickedEventArgs zE)
    {
        userInputEvent.Trigger(zE);
    }

    private void HandleCropRectChangeEvent(GuiZoomableImageEventArgs zE)
    {
        // Only the visible UV rect is carried forward from the zoomable image event.
        userInputEvent.Trigger(new TakePhotoScreenCropRectChangeEventArgs(zE.VisibleUVRect));
    }

    private void HandleFlickConfirm(GuiFlickConfirmImageEventArgs zE)
    {
        // A finished flick is reported as USE_PIC_FLICK, separate from the USE_PIC button, so
        // handlers can tell them apart.
        userInputEvent.Trigger(new TakePhotoScreenGenericButtonClickedEventArgs(eTakePhotoScreenButtonType.USE_PIC_FLICK));
    }

    private void HandleCancelPhotoButtonClick()
    {
        userInputEvent.Trigger(new TakePhotoScreenGenericButtonClickedEventArgs(eTakePhotoScreenButtonType.CANCEL_PHOTO));
    }

    /// <summary>
    /// Each zoom direction plays its own sound and then stops the opposite one, so reversing
    /// direction swaps the sounds. NOT_ZOOMING stops both, and any other status raises nothing.
    /// </summary>
    private void HandleCropZoomSound(eZoomStatus zType)
    {
        // These locals are used only by the two zoom cases; NOT_ZOOMING names its sounds directly.
        SoundEvent.eSoundEvent playAction = SoundEvent.eSoundEvent.NONE;
        SoundEvent.eSoundEvent stopAction = SoundEvent.eSoundEvent.NONE;

        switch( zType )
        {
            case eZoomStatus.ZOOMING_IN:
                playAction = SoundEvent.eSoundEvent.CROP_ZOOM_IN;
                stopAction = SoundEvent.eSoundEvent.CROP_ZOOM_OUT;
                userInputEvent.Trigger(new RelayerSoundEventArgs(playAction, eSoundAction.PLAY));
                userInputEvent.Trigger(new RelayerSoundEventArgs(stopAction, eSoundAction.STOP));
                break;
            case eZoomStatus.ZOOMING_OUT:
                playAction = SoundEvent.eSoundEvent.CROP_ZOOM_OUT;
                stopAction = SoundEvent.eSoundEvent.CROP_ZOOM_IN;
                userInputEvent.Trigger(new RelayerSoundEventArgs(playAction, eSoundAction.PLAY));
                userInputEvent.Trigger(new RelayerSoundEventArgs(stopAction, eSoundAction.STOP));
                break;
            case eZoomStatus.NOT_ZOOMING:
                userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CROP_ZOOM_OUT, eSoundAction.STOP));
                userInputEvent.Trigger(new RelayerSoundEventArgs(SoundEvent.eSoundEvent.CROP_ZOOM_IN, eSoundAction.STOP));
                break;
        }
    }
}
