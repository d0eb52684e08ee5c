/// <summary>
/// Stage of the active Ugc creation; NONE is the zero default.
/// </summary>
public enum eUgcActiveCreationStage
{
    NONE = 0,
    TAKE_PHOTO = 1,
    DRAW_DRAWING = 2,
    WRITING_QUESTION = 3,
}
