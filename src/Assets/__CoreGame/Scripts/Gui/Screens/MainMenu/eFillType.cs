/// <summary>
/// How a main menu element fills: radial, horizontal, vertical or none.
/// </summary>
public enum eFillType
{
    NONE = 0,
    RADIAL_360 = 1,
    HORIZONTAL = 2,
    VERTICAL = 3,
}
