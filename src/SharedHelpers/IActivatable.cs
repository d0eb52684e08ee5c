/// <summary>
/// Something that is switched on by Activate and off by Deactivate.
/// </summary>
public interface IActivatable
{
    void Activate();
    void Deactivate();
}
