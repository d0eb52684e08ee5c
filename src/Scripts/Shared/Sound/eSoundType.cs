/// <summary>
/// Kind of sound; its only member, LOOPING, is numbered 1.
/// </summary>
public enum eSoundType
{
    LOOPING = 1,
}
