/// <summary>
/// Adds overlay states one at a time, and removes them in bulk by overlay type.
/// </summary>
public interface IWritableGuiOverlayStateContainer
{
    void AddOverlayState( GuiOverlayState zGuiOverlayState );
    void RemoveOverlayStatesOfType( eGuiOverlayType zOverlayType );
}
