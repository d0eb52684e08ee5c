/// <summary>
/// Abstract marker for GUI events that come from user input; it adds no members.
/// </summary>
public abstract class GuiUserInputEventArgs : GuiInputEventArgs
{}
