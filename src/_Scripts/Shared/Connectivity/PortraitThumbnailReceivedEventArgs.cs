/// <summary>
/// Delivers a portrait thumbnail as a TextureHolder with its image GUID and a client UID. The
/// constructor stores all three unchecked, and the event dispatches to the input handler's overload
/// for this type.
/// </summary>
public class PortraitThumbnailReceivedEventArgs : ConsoleConnectivityEventArgs
{
    public PortraitThumbnailReceivedEventArgs(TextureHolder zImage, string zImageGUID, string zClientUID)
    {
        this.Image = zImage;
        this.ImageGUID = zImageGUID;
        this.ClientUID = zClientUID;
    }

    public string ClientUID { get; private set; }
    public string ImageGUID { get; private set; }
    public TextureHolder Image { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent( this );
    }
}
