/// <summary>
/// Pairs one permission type with its current permission state, both writable.
/// </summary>
public interface IWritableAppPermissionState
{
    eAppPermissionType Type
    {
        get;
        set;
    }

    eAppPermissionState State
    {
        get;
        set;
    }
}
