/// <summary>
/// Provides write access to application permissions state.
/// </summary>
public interface IWritablePermissionsState
{
    void SetPermissionState(eAppPermissionType zType, eAppPermissionState zState);
    void SetAllPermissions(eAppPermissionState zState);

    int NumTimesSeenAppPopup { get; set; }
}
