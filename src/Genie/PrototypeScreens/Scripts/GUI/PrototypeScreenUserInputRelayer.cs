/// <summary>
/// Input relayer for prototype screens; Awake calls RegisterHandlers, which subscribes to no
/// inputs.
/// </summary>
public class PrototypeScreenUserInputRelayer : GuiUserInputRelayer
    <PrototypeScreenDeviceSpecificUserInputs, PrototypeScreenSharedUserInputs>
{
    protected virtual void Awake()
    {
        RegisterHandlers();
    }

    private void RegisterHandlers()
    {

    }
}
