/// <summary>
/// Event args asking the legal info handler to open one link, chosen by linkType; DEVELOPER is 2,
/// so MOBILE, PRIVACY_POLICY and TERMS_OF_USE are 3, 4 and 5.
/// </summary>
public class LegalInfoScreenOpenLinkEventArgs : LegalInfoScreenUserInputEventArgs
{
    public enum eLinkType
    {
        NONE = 0,
        DEVELOPER = 2,
        MOBILE,
        PRIVACY_POLICY,
        TERMS_OF_USE
    }

    public eLinkType linkType { get; private set; }

    public LegalInfoScreenOpenLinkEventArgs(eLinkType zType)
    {
        linkType = zType;
    }

    public override void PerformInputHandlerHandshake(LegalInfoScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}
