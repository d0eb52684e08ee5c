/// <summary>
/// A shelved writing creation, which adds the question text.
/// </summary>
public interface IWritableUgcShelvedWritingCreationState : IWritableUgcShelvedCreationState
{
    string QuestionText { get; set; }
}
