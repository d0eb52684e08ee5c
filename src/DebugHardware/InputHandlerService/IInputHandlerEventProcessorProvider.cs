/// <summary>
/// Takes each incoming Request and processes it; the processing is left to the implementer.
/// </summary>
public interface IInputHandlerEventProcessorProvider
{
    void ProcessRequest(Request zR);
}
