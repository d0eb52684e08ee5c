/// <summary>
/// Refers to an image by its texture id string.
/// </summary>
public interface IWritableImageState
{
    string TextureId { get; set; }
}
