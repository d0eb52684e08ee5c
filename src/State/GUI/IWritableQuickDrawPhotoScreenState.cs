/// <summary>
/// State for the quick draw photo screen
/// </summary>
public interface IWritableQuickDrawPhotoScreenState : IWritableGuiScreenState
{
    string PolaroidTextureId { get; set; }
    string Description { get; set; }
}
