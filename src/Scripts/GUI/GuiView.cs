/*
 * Every frame, Update reads the GuiState from StateManager and pushes it into the background, the
 * overlay container and the main screen container. Input raised by both containers is merged into
 * ReceivedGuiInputEvent. Interaction is blocked for the main screen while any overlay blocks. It
 * is blocked for everything beneath this view while the GUI state reports blocking async
 * processes.
 */
using UnityEngine;

/// <summary>
/// The main view component of a GUI. Contains all view-related components.
/// </summary>
public class GuiView : GuiInteractiveElementViewContainer
{
    [SerializeField] private GuiOverlayViewContainer overlayContainer = null;
    [SerializeField] private GuiScreenViewContainer mainScreenContainer = null;
    [SerializeField] private GuiBackgroundView background = null;

    private WrappedEvent<GuiInputEventArgs> receivedGuiInputEvent = new WrappedEvent<GuiInputEventArgs>();


    public IListenableEvent<GuiInputEventArgs> ReceivedGuiInputEvent
    {
        get { return receivedGuiInputEvent; }
    }


    protected override void Awake()
    {
        base.Awake();

        // Both serialized containers must be assigned, or Awake fails here.
        mainScreenContainer.ReceivedGuiInputEvent.RegisterListener(receivedGuiInputEvent.Trigger);
        overlayContainer.ReceivedGuiInputEvent.RegisterListener(receivedGuiInputEvent.Trigger);
    }

    
    protected virtual void Update()
    {
        GuiState guiState = ObtainGuiState();
        RefreshView(guiState);
    }
    

    public void RefreshView(GuiState zGuiState)
    {
        background.RefreshView();

        overlayContainer.RefreshView(zGuiState.OverlayStateContainer.Overlays);
        mainScreenContainer.RefreshView(zGuiState.CurrentScreen);
    }

    
    protected override bool IsChildInteractionBlocked(IGuiInteractiveElement zChild)
    {
        // Only the main screen is blocked, so a blocking overlay itself stays interactive.
        if (zChild == mainScreenContainer && overlayContainer.IsAnyOverlayBlocking())
        {
            return true;
        }

        return base.IsChildInteractionBlocked(zChild);
    }
    
    
    protected override bool IsAllowingInteraction
    {
        // Descendants reach this check through IsChildAllowedToInteract, so the async check
        // disables all of them at once.
        get { return base.IsAllowingInteraction && !StateManager.Instance.AppState.GuiState.HasBlockingAsyncProcesses; }
    }
    
    
    private GuiState ObtainGuiState()
    {
        return StateManager.Instance.AppState.GuiState;
    }
}
