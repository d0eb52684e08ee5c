/// <summary>
/// Delivers a player's portrait, with the player id, a portrait id and a TextureHolder. The texture
/// reference is kept as given, and the event dispatches to the input handler's overload for this
/// type.
/// </summary>
public class PlayerPortraitReceivedEventArgs : ConsoleConnectivityEventArgs
{
    public PlayerPortraitReceivedEventArgs(int zPlayerId, string zPortraitId, TextureHolder zTexture)
    {
        PlayerId = zPlayerId;
        PortraitId = zPortraitId;
        Texture = zTexture;
    }

    public int PlayerId { get; private set; }
    public string PortraitId { get; private set; }
    public TextureHolder Texture { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent( this );
    }
}
