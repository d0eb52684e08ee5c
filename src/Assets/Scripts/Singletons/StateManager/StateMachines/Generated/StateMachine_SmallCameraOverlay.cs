/// <summary>
/// Gets small camera overlay requests from the overlay processor; its switch has only a default
/// case.
/// </summary>
public class SmallCameraOverlayRequestProcessor : RequestProcessor
{
    public SmallCameraOverlayRequestProcessor()
    {
    }
    public void ProcessRequest(SmallCameraOverlayRequest zR)
    {
        switch ( zR.Type )
        {
            default:
            {
                break;
            }
        }
    }
}
