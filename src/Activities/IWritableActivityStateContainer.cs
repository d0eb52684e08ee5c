/// <summary>
/// Holds the current ActivityState and gives a writable view of that activity.
/// </summary>
public interface IWritableActivityStateContainer
{
    ActivityState ActivityState { get; set; }
    IWritableActivityState WritableActivityState { get; }
}
