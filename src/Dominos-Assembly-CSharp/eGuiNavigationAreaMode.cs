/// <summary>
/// Whether the navigation area shows nothing or a back button.
/// </summary>
public enum eGuiNavigationAreaMode
{
    SHOWING_NOTHING = 0,
    SHOWING_BACK_BUTTON = 1,
}
