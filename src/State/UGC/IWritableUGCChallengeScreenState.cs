/// <summary>
/// UGC challenge screen state: three dialog or info flags and the id of the completed creation.
/// </summary>
public interface IWritableUGCChallengeScreenState
{
    bool ShowInfo { get; set; }
    bool ShowConfirmSaveToCameraRollDialog {get; set;}
    bool ShowConfirmDeleteDialog { get; set; }
    string CompletedUgcId { get; set; }
}
