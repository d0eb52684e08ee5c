/// <summary>
/// A single string constant that identifies the social-share process for the GUI's blocking async
/// process tracking.
/// </summary>
public static class SocialShareConstants
{
    public const string GUI_BLOCKING_ASYNC_PROCESS_ID = "UgcSocialShare";
}
