/// <summary>
/// An active creation for writing, which adds the question text.
/// </summary>
public interface IWritableUgcActiveWritingCreationState : IWritableUgcActiveCreationState
{
    string QuestionText { get; set; }
}
