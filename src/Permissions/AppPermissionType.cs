public enum eAppPermissionType
{
    NONE = 0, //NB counts as can be asked if unknown by OS layer
    CAMERA = 1,
    MIC = 2,
    PHONE = 3,
    STORAGE = 4,
    /// <summary>
    /// INVALID is an alias of NONE with the same value 0, so a switch cannot have case labels for
    /// both.
    /// </summary>
    INVALID = NONE,
}
