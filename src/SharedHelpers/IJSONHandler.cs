/// <summary>
/// Takes JSON messages, each with a type and a timestamp, and is updated each tick; HandleJSON
/// reports whether it handled the message.
/// </summary>
public interface IJSONHandler
{
    void Update();
    bool HandleJSON(System.Type messageType, string json, double timestamp);
}
