/// <summary>
/// Anything that can report whether it is currently valid.
/// </summary>
public interface IValidatable
{
    bool GetIsValid();
}
