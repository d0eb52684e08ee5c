/// <summary>
/// Origin of a Ugc creation; CHALLENGE is the only value defined.
/// </summary>
public enum eUgcCreationGenesis
{
    CHALLENGE = 0,
}
