/// <summary>
/// Designed for classes that we need to construct early 
/// in Loading's Awake. Supports dependecies between these constructors.
/// </summary>
public interface IEarlyConstructor
{
    void OnAwake();
    void OnCreate();
}
