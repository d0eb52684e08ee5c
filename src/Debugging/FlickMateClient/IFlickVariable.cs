/// <summary>
/// A resettable variable that supplies its own name and value for debug printing.
/// </summary>
public interface IFlickVariable
{
    void Reset();
    string GetDebugPrintName();
    string GetDebugPrintValue();
}
