/// <summary>
/// Party UGC picker screen state, holding the id of the chosen creation.
/// </summary>
public interface IWritablePartyUgcPickerScreenState : IWritableGuiScreenState
{
    string ChosenUgcCreationId { get; set; }
}
