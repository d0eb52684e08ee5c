/// <summary>
/// An image state that also records which player the image belongs to.
/// </summary>
public interface IWritablePlayerImageState : IWritableImageState
{
    int PlayerId
    {
        get;
        set;
    }
}
