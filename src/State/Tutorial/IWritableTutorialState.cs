/// <summary>
/// Holds the active tutorial type and the previous one, both writable.
/// </summary>
public interface IWritableTutorialState
{
    eTutorialType ActiveTutorialType { get; set; }
    eTutorialType PreviousTutorialType { get; set; }
}
