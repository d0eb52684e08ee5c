/*
 * Turns a click on a camera effect button into a request to switch to that effect, followed by the
 * generic click sound.
 */
using UnityEngine;

public class CameraEffectsPanelOverlayInputHandler : InputHandler
{
    public CameraEffectsPanelOverlayInputHandler()
    {
    }

    public void HandleEvent(CameraEffectButtonClickedEventArgs zE)
    {
        SystemInterface.ProcessRequest(new CameraChangeEffectRequest(zE.CameraEffect));
        SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
    }

    private CameraEffectsPanelOverlayState RetrieveState()
    {
        return SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.SMALL_CAMERA) as CameraEffectsPanelOverlayState;
    }
}
