/// <summary>
/// Root request type. Concrete subclasses must implement the handshake that hands them to a
/// RequestProcessorSystem.
/// </summary>
public abstract class Request
{
  public abstract void PerformProcessorHandshake(RequestProcessorSystem zSystem);
}
