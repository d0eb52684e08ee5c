/// <summary>
/// Connection warning popup kinds; NONE, the zero value, is the default.
/// </summary>
public enum eConnectionWarningPopupType
{
    NONE = 0,
    WIFI = 1,
    NO_PS4 = 2,
}
