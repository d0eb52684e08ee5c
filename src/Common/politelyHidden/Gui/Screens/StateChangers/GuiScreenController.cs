/// <summary>
/// Empty abstract base for screen controllers, constructible only by subclasses.
/// </summary>
public abstract class GuiScreenController
{
	protected GuiScreenController()
	{
	}
}
