/// <summary>
/// Holds the active UGC creation and gives a get-only writable view of it.
/// </summary>
public interface IWritableUgcActiveCreationStateContainer
{
    UgcActiveCreationState UgcActiveCreationState { get; set; }

    IWritableUgcActiveCreationState WritableUgcActiveCreationState { get; }
}
