/// <summary>
/// A completed drawing creation, which adds the drawing id.
/// </summary>
public interface IWritableUgcCompleteDrawingCreationState : IWritableUgcCompleteCreationState
{
    string DrawingId { get; set; }
}
