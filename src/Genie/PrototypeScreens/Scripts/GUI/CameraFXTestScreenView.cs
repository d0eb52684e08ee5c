/*
 * Prototype screen for trying camera effects: buttons step the effect forward or back on a feed
 * view found in the scene, or toggle the camera source, and each refresh redraws the feed display
 * and shows the current effect's name. The front-facing camera is chosen on entry and again on
 * exit.
 */
using UnityEngine;

public class CameraFXPrototypeScreenView : PrototypeScreenView
{
    public override eGuiScreenType ScreenType { get { return eGuiScreenType.CAMERA_FX_PROTOTYPE; } }

    [SerializeField] private CameraFXTestDisplayPane cameraFeedDisplay;
    [SerializeField] private GuiSimpleButtonView nextEffectButton;
    [SerializeField] private GuiSimpleButtonView previousEffectButton;
    [SerializeField] private GuiSimpleButtonView rearCamButton;

    [SerializeField] private UILabel effectNameLabel;

    private CameraFXTestFeedView feedView;

    protected override void Awake()
    {
        base.Awake();
        
        nextEffectButton.ButtonClickedEvent.RegisterListener(HandleNextEffectButtonClicked);
        previousEffectButton.ButtonClickedEvent.RegisterListener(HandlePreviousEffectButtonClicked);
        rearCamButton.ButtonClickedEvent.RegisterListener(HandleRearCamButtonClicked);
        // The screen needs an active CameraFXTestFeedView in the scene; FindObjectOfType returns
        // the first one it finds.
        feedView = FindObjectOfType<CameraFXTestFeedView>();
    }

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();

        CameraController cameraController = new CameraController();
        
        // We choose the front-facing camera as the source
        cameraController.ChooseCameraSource(eCameraFacingDirection.FRONT_FACING);
    }
    
    public override void RefreshView(PrototypeScreenState zScreenState)
    {
        cameraFeedDisplay.RefreshView();
        // Set on every refresh from the feed view, so the label follows effect changes made by the
        // buttons.
        effectNameLabel.text = feedView.GetCurrentEffectName();

        base.RefreshView(zScreenState);
    }

    public override void LastRefresh()
    {
        base.LastRefresh();
        
        // We re-select the front-facing camera on the way out
        CameraController cameraController = new CameraController();

        // Choosing front-facing on exit undoes any switch made by the rear camera button while the
        // screen was open.
        cameraController.ChooseCameraSource(eCameraFacingDirection.FRONT_FACING);
    }
    
    private void HandleNextEffectButtonClicked()
    {
        feedView.MoveToNextEffect();
    }

    private void HandlePreviousEffectButtonClicked()
    {
        feedView.MoveToPreviousEffect();
    }

    private void HandleRearCamButtonClicked()
    {
        CameraController cameraController = new CameraController();
        cameraController.ToggleCameraSource();
    }
}
