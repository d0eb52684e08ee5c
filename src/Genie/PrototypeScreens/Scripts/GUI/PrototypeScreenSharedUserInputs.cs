/// <summary>
/// Empty serializable shared input set, used as the prototype relayer's type argument.
/// </summary>
[System.Serializable]
public class PrototypeScreenSharedUserInputs
{
}
