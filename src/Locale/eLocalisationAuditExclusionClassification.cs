/// <summary>
/// Flags enum with one bit, NOT_CLASSIFIED, and no zero-valued member.
/// </summary>
[System.Flags]
public enum eLocalisationAuditExclusionClassification
{
    NOT_CLASSIFIED = 1,
}
