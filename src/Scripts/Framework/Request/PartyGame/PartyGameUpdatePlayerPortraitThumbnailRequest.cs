/// <summary>
/// Carries a player UID string, an image GUID and a TextureHolder, all set at construction, to the
/// player-details processor. Its handshake is overridable rather than sealed, and it passes this to
/// the overload for this type.
/// </summary>
public class PartyGameUpdatePlayerPortraitThumbnailRequest : PartyGameUpdatePlayerDetailsRequest
{
  public PartyGameUpdatePlayerPortraitThumbnailRequest(string zPlayerUID, string zImageGUID, TextureHolder zTexture)
  {
    PlayerUID = zPlayerUID;
    ImageGUID = zImageGUID;
    Texture = zTexture;
  }

  public string PlayerUID { get; private set; }
  public string ImageGUID { get; private set; }
  public TextureHolder Texture { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(PartyGamePlayerDetailsRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
