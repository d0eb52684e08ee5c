/// <summary>
/// Input event signalling that the intro slide show has reached its end.
/// </summary>
public class IntroSlidesOverlayEndSlideShowEventArgs : IntroSlidesOverlayUserInputEventArgs
{
	public override void PerformInputHandlerHandshake(IntroSlidesOverlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
