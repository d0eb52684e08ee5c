/// <summary>
/// Purpose: Abstract screen specific Event args for <see cref="GuiScreenView{T, U}.inputEvent"/>
/// <para/>Gives type safety through generics and the double dispatch pattern to the <see cref="GuiScreenView{T, U}.inputEvent"/>
/// </summary>
public abstract class TakePhotoScreenUserInputEventArgs : GuiScreenUserInputEventArgs
{
  /// <summary>
  /// Performs a double-dispatch call to take advantage of C#'s type system.
  /// </summary>
  public sealed override void PerformInputHandlerHandshake(GuiScreenInputHandler zHandler)
  {
    // Sealed so subclasses route only through the TakePhotoScreenInputHandler overload. Each
    // concrete subclass must implement that overload.
    zHandler.HandleEvent(this);
  }

  /// <summary>
  /// Performs a double-dispatch call to take advantage of C#'s type system.
  /// </summary>
  public abstract void PerformInputHandlerHandshake(TakePhotoScreenInputHandler zHandler);
}
