public enum eSlidingPolaroidIntent
{
    PLAYER_PORTRAIT = 0,
    DRAWING_BACKGROUND = 1,
    CAPTURE_PHOTO = 2,
}
