/// <summary>
/// Writable ids for a pass-and-play creation: the challenge and the drawing.
/// </summary>
public interface IWritablePassPlayCreationState
{
    string ChallengeId
    {
        get;
        set;
    }

    string DrawingId
    {
        get;
        set;
    }
}
