/// <summary>
/// Delivers a received image, held in a TextureHolder, together with its GUID, to the input
/// handler's overload for this type.
/// </summary>
public class ImageResourceReceivedEventArgs : ConsoleConnectivityEventArgs
{
    public ImageResourceReceivedEventArgs(TextureHolder zImage, string zGUID)
    {
        Image = zImage;
        GUID = zGUID;
    }

    public string GUID { get; private set; }
    public TextureHolder Image { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}
