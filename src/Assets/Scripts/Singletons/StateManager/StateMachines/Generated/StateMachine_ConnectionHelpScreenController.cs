/// <summary>
/// Receives the connection help screen's requests but defines no handlers.
/// </summary>
public class ConnectionHelpScreenRequestProcessor : RequestProcessor
{
    public ConnectionHelpScreenRequestProcessor()
    {
    }
}
