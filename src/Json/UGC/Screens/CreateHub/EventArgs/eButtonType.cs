/// <summary>
/// Button kinds numbered 0 to 2; GUI is the zero default.
/// </summary>
public enum eButtonType
{
    GUI = 0,
    TICKET = 1,
    CARD = 2,
}
