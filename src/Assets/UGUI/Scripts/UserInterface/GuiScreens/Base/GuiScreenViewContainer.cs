/*
 * Holds every screen view under this object and keeps at most one active, matching the app's
 * current screen state. Awake collects the screens, including inactive ones, hides them all and
 * prepares each for the device type. RefreshView swaps screens when the state's screen type
 * changes, sets up the camera, and brackets the first refresh with BeforeFirstRefresh and
 * AfterFirstRefresh. Input from the current screen is re-raised on ReceivedGuiInputEvent only
 * while it still matches the global current screen.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This view is a container for all gui screens in the application.
/// </summary>
public class GuiScreenViewContainer : GuiInteractiveElementViewContainer
{
    private GuiScreenView currentScreen;
    private List<GuiScreenView> allScreens;
    private WrappedEvent<GuiInputEventArgs> receivedGuiInputEvent = new WrappedEvent<GuiInputEventArgs>();
    public IListenableEvent<GuiInputEventArgs> ReceivedGuiInputEvent { get {return receivedGuiInputEvent;}  } 
    protected override void Awake()
    {
        base.Awake();
        EnsureAllScreensFound();
        SwitchOffAllScreens();
        PrepareAllScreens();
    }

    public void RefreshView(GuiScreenState zCurrentScreenState)
    {
        bool changedScreen = false;
        // The first call, with no current screen, always performs a switch.
        if (currentScreen == null || currentScreen.ScreenType != zCurrentScreenState.ScreenType)
        {
            ChangeCurrentScreen(zCurrentScreenState.ScreenType);
            SetUpCameraForScreen(currentScreen);
            // Order matters here. Camera setup and BeforeFirstRefresh run before the first
            // RefreshScreen, and AfterFirstRefresh runs after it, only on the call that switched
            // screens.
            currentScreen.BeforeFirstRefresh();
            changedScreen = true;
        }

        currentScreen.RefreshScreen(zCurrentScreenState);

        if (changedScreen)
        {
            currentScreen.AfterFirstRefresh();
        }
    }

    private void ChangeCurrentScreen(eGuiScreenType zScreenType)
    {
        if (currentScreen != null)
        {
            // The outgoing screen gets LastRefresh, is hidden, and has its input listener removed,
            // so it no longer feeds this container.
            currentScreen.LastRefresh();
            currentScreen.gameObject.SetActive(false);
            currentScreen.InputEvent.RemoveListener(HandleCurrentScreenGuiInputEvent);
        }

        // A child screen of the requested type must exist; otherwise Find returns null and the
        // next line throws.
        GuiScreenView newScreen = allScreens.Find(p => p.ScreenType == zScreenType);
        newScreen.gameObject.SetActive(true);
        newScreen.InputEvent.RegisterListener(HandleCurrentScreenGuiInputEvent);
        currentScreen = newScreen;
    }

    private void EnsureAllScreensFound()
    {
        if (allScreens == null)
        {
            FindScreensInChildren();
        }
    }

    private void FindScreensInChildren()
    {
        // Passing true includes inactive children, which matters because the screens are switched
        // off right after this.
        GuiScreenView[] childScreens = GetComponentsInChildren<GuiScreenView>(true);
        allScreens = new List<GuiScreenView>(childScreens);
    }

    private void SwitchOffAllScreens()
    {
        for (int i = 0; i < allScreens.Count; i++)
        {
            GuiScreenView screen = allScreens[i];
            screen.gameObject.SetActive(false);
        }
    }

    private void PrepareAllScreens()
    {
        for (int i = 0; i < allScreens.Count; i++)
        {
            GuiScreenView screen = allScreens[i];
            screen.PrepareForDeviceType(DeviceInformation.DeviceType);
        }
    }

    private void HandleCurrentScreenGuiInputEvent(GuiInputEventArgs zEvent)
    {
        eGuiScreenType currentScreeType = currentScreen.ScreenType;
        eGuiScreenType guiState = StateManager.Instance.AppState.GuiState.CurrentScreen.ScreenType;

        // Drops input from a screen that no longer matches the global current screen, such as one
        // raised after the state moved on but before RefreshView switched views.
        if (currentScreeType != guiState)
        {
            return;
        }

        receivedGuiInputEvent.Trigger(zEvent);
    }

    private void SetUpCameraForScreen(GuiScreenView zScreenView)
    {
        // 3D screens clear only depth. The Background layer is hidden for Uses3DCamera and shown
        // for Uses3DCameraWithBackground and for ordinary screens, which clear to a solid colour.
        if (zScreenView.Uses3DCamera)
        {
            UICamera.mainCamera.clearFlags = CameraClearFlags.Depth;
            // AND with the inverted bit removes the Background layer from the culling mask; the
            // other branches add it back with OR.
            UICamera.mainCamera.cullingMask &= ~(1 << LayerMask.NameToLayer("Background"));
        }
        else if(zScreenView.Uses3DCameraWithBackground)
        {
            UICamera.mainCamera.clearFlags = CameraClearFlags.Depth;
            UICamera.mainCamera.cullingMask |= (1 << LayerMask.NameToLayer("Background"));
        }
        else
        {
            UICamera.mainCamera.clearFlags = CameraClearFlags.Color;
            UICamera.mainCamera.cullingMask |= (1 << LayerMask.NameToLayer("Background"));
        }
    }
}
