/// <summary>
/// Quick draw state: the image GUID, the heading and description text and the number of drawings
/// remaining.
/// </summary>
public interface IWritablePartyGameQuickDrawState
{
    string ImageGUID { get; set; }
    string Heading { get; set; }
    string Description { get; set; }
    int RemainingDrawings { get; set; }
}
