/// <summary>
/// Carries an image id to the UGC processor. The only constructor overwrites the field's initial
/// value, so ImageId returns whatever was passed in.
/// </summary>
public class SaveToCameraRollRequest : UGCRequest
{
  string mImageId = "";

  public SaveToCameraRollRequest(string zImageId)
  {
    mImageId = zImageId;
  }

  public string ImageId
  {
    get
    {
      return mImageId;
    }
  }

  //----------------------------------------------------
  public sealed override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}
