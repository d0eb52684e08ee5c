/// <summary>
/// A shelved drawing, which keeps its background and foreground image states separately.
/// </summary>
public interface IWritableUgcShelvedDrawingCreationState : IWritableUgcShelvedCreationState
{
    ImageState BackgroundImageState { get; set; }
    ImageState ForegroundImageState { get; set; }
}
