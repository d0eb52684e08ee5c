public interface IGuiInteractionAuthoriser<T> where T:IGuiInteractiveElement
{
    /// <summary>
    /// Given a gui element (probably a button) and our current application state, should we allow interactions with this button?
    /// </summary>
    bool IsAllowedToInteract(T zInteractiveElement);
}
