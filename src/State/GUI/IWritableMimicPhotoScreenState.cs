/// <summary>
/// State for the mimic photo screen
/// </summary>
public interface IWritableMimicPhotoScreenState : IWritableGuiScreenState
{
    string PolaroidTextureId { get; set; }
}
