/// <summary>
/// Input relayer for the flick test screen; its registration adds no listeners.
/// </summary>
public class FlickTestScreenUserInputRelayer : GuiUserInputRelayer<FlickTestScreenDeviceSpecificUserInputs, FlickTestScreenSharedUserInputs>
{
    protected virtual void Awake()
    {
        RegisterHandlers();
    }

    private void RegisterHandlers()
    {
    }
}
