/// <summary>
/// A completed writing creation, which adds the question text.
/// </summary>
public interface IWritableUgcCompleteWritingCreationState : IWritableUgcCompleteCreationState
{
    string QuestionText { get; set; }
}
