/// <summary>
/// Prepares text-entry strings for display through GuiInputFieldHelper.BreakDownLongWords.
/// </summary>
public static class TextEntryActivityHelper
{
    public static string ProcessTextEntryStringForEasierDisplay(string zTextString)
    {
        return GuiInputFieldHelper.BreakDownLongWords(zTextString);
    }
}
