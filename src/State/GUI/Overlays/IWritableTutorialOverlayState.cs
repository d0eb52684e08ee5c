/// <summary>
/// Tutorial overlay state: the instruction index, the visual mode, the tutorial type and whether it
/// opened automatically.
/// </summary>
public interface IWritableTutorialOverlayState
{
    int InstructionIndex { get; set; }
    eTutorialVisualMode TutorialMode { get; set; }
    eTutorialType TutorialType { get; set; }
    bool AutoOpened { get; set; }
}
