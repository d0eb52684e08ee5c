/// <summary>
/// Kinds of shared content; UGC_CREATION, numbered 0, is the only one.
/// </summary>
public enum eSocialShareContentType
{
    UGC_CREATION = 0,
}
