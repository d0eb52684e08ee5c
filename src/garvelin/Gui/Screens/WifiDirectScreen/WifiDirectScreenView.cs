/// <summary>
/// Transitioning screen view that reports itself as the WIFI_DIRECT screen type.
/// </summary>
public class WifiDirectScreenView : GuiTransitioningScreenView<WifiDirectScreenState>
{
	public override eGuiScreenType ScreenType
	{
		get
		{
			return eGuiScreenType.WIFI_DIRECT;
		}
	}
}
