/// <summary>
/// Names of the master scene and the loading scene, held as compile-time string constants.
/// </summary>
public static class GARVELINBuildConstants
{
    public const string MASTER_SCENE_NAME = "App-Master";
    public const string LOADING_SCENE_NAME = "App-Loading";
}
