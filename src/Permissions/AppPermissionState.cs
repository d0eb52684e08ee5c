public enum eAppPermissionState
{
    /// <summary>
    /// PERMA_BAN is 5 with no member at 4. Keep the existing numbers when adding states.
    /// </summary>
    NONE = 0, //NB counts as ask-able
    NEVER_ASKED = 1, //Ask-able
    DENIED = 2, //Ask-able
    ALLOWED = 3, //Not asked-able
    PERMA_BAN = 5, //Not asked-able
}
