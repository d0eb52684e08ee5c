/// <summary>
/// Clockwise webcam rotation in quarter turns, from 0 to 3.
/// </summary>
public enum eClockwiseWebCamRotation
{
    ZERO = 0,
    NINETY = 1,
    ONE_EIGHTY = 2,
    TWO_SEVENTY = 3,
}
