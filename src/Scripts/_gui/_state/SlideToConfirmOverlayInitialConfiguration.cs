/// <summary>
/// Carries the FlickTutorialConstruction handed to a slide-to-confirm overlay state. The value is
/// fixed at construction, and the class has no serialization attributes.
/// </summary>
public class SlideToConfirmOverlayInitialConfiguration : GuiOverlayInitialConfiguration
{
	private FlickTutorialConstruction construction;

	public SlideToConfirmOverlayInitialConfiguration(FlickTutorialConstruction zConstruction)
	{
		construction = zConstruction;
	}

	public FlickTutorialConstruction Construction
	{
		get
		{
			return construction;
		}
	}
}
