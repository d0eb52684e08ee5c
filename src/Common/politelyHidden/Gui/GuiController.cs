/// <summary>
/// Creates the screen and overlay controller containers and their two system controllers once at
/// construction and exposes them through get-only properties. Blocking async process registration
/// is not held here but forwarded by identifier to the writable GUI state of the shared app state.
/// </summary>
public class GuiController
{
	private GuiScreenControllerContainer screens;
	private GuiOverlayControllerContainer overlays;
	private GuiScreenSystemController screenSystem;
	private GuiOverlaySystemController overlaySystem;

	public GuiController()
	{
		screens = new GuiScreenControllerContainer();
		overlays = new GuiOverlayControllerContainer();
		screenSystem = new GuiScreenSystemController();
		overlaySystem = new GuiOverlaySystemController();
	}

	public GuiScreenControllerContainer Screens { get { return screens; } }

	public GuiOverlayControllerContainer Overlays { get { return overlays; } }

	public GuiScreenSystemController ScreenSystem { get { return screenSystem; } }

	public GuiOverlaySystemController OverlaySystem { get { return overlaySystem; } }

	/// <summary>
	/// Pair each call with ClearBlockingAsyncProcess using the identical identifier string.
	/// </summary>
	public void RegisterBlockingAsyncProcess(string zIdentifier)
	{
		SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableGuiState.RegisterBlockingAsyncProcess(zIdentifier);
	}

	public void ClearBlockingAsyncProcess(string zIdentifier)
	{
		SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableGuiState.ClearBlockingAsyncProcess(zIdentifier);
	}
}
