/// <summary>
/// Response kinds numbered 0 to 10 in order; NotSet, the zero value, is what an unassigned field
/// holds.
/// </summary>
public enum eResponseType
{
    NotSet = 0,
    JokerConsumed = 1,
    ContinuePressed = 2,
    UsePicPressed = 3,
    TextAnswer = 4,
    PlayerName = 5,
    PlayerCard = 6,
    UGCDeclined = 7,
    StartButtonPressed = 8,
    DeviceInfo = 9,
    TopDrawerPhotoTaken = 10,
}
