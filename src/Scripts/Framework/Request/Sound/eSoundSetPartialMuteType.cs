public enum eSoundSetPartialMuteType
{
    MUTE = 0,
    UN_MUTE = 1,
}
