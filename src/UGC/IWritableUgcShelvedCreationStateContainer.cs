/// <summary>
/// Holds at most one shelved drawing creation and one shelved writing creation.
/// </summary>
public interface IWritableUgcShelvedCreationStateContainer
{
    UgcShelvedDrawingCreationState ShelvedDrawingCreation { get; set; }
    UgcShelvedWritingCreationState ShelvedWritingCreation { get; set; }
}
