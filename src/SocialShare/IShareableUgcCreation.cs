/// <summary>
/// A creation that can be shared, exposed by its challenge id and challenge type.
/// </summary>
public interface IShareableUgcCreation
{
    string ChallengeId{ get; }

    eUgcChallengeType ChallengeType{ get; }
}
