/// <summary>
/// Marketing screen relayer: Awake calls RegisterHandlers, which adds no listeners.
/// </summary>
public class MarketingScreenUserInputRelayer : GuiUserInputRelayer<MarketingScreenDeviceSpecificUserInputs, MarketingScreenSharedUserInputs>
{
    private void Awake()
    {
        RegisterHandlers();
    }

    private void RegisterHandlers()
    {
    }
}
