/// <summary>
/// Carries an image id and a nested eType that separates party-game drawing photos from all other
/// images. Both go to the camera processor's matching overload.
/// </summary>
public class CameraProcessImageRequest : CameraRequest
{
    public enum eType
    {
        PARTY_GAME_DRAWING_PHOTO,
        OTHER
    }
    
    public CameraProcessImageRequest.eType Type { get; private set; }
    public string ImageId { get; private set; }

    public CameraProcessImageRequest(CameraProcessImageRequest.eType zType, string zImageId)
        : base()
    {
        this.Type = zType;
        this.ImageId = zImageId;
    }
    
    public sealed override void PerformProcessorHandshake(CameraRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
