/// <summary>
/// Abstract marker for GUI events that come from animations; it adds no members.
/// </summary>
public abstract class GuiAnimationEventArgs : GuiInputEventArgs
{}
