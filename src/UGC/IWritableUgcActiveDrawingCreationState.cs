/// <summary>
/// An active creation for a drawing, which adds the drawing id.
/// </summary>
public interface IWritableUgcActiveDrawingCreationState : IWritableUgcActiveCreationState
{
    string DrawingId { get; set; }
}
