/// <summary>
/// Activity kinds with explicit values; NONE is zero, the enum's default value.
/// </summary>
public enum eActivityType
{
    NONE = 0,
    CAPTURE_PHOTO = 1,
    DRAWING = 3,
    TEXT_ENTRY = 4,
}
