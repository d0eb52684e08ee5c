/// <summary>
/// A value that a cheat can change at runtime and later reset to its construction value. The debug
/// name and value let a reset report a before and after for each variable. Subclasses pass
/// GetValueInternal and SetValueInternal to a cheat registration.
/// </summary>
public interface IFlickVariable
{
	void Reset();
	string GetDebugPrintName();
	string GetDebugPrintValue();
}

public abstract class FlickVariable<T>
	: IFlickVariable
{
	protected T value;
	private T originalValue;
	
	private string debugPrintName = string.Empty;

	public FlickVariable(T zInitialValue, string zCheatPath)
	{
		value = zInitialValue;
		originalValue = zInitialValue;
		// Keeps the text after the last slash, so "FlickVar/MaxSpeed" gives "MaxSpeed". A path
		// with no slash gives LastIndexOf -1, which keeps the whole path.
		debugPrintName = zCheatPath.Substring(zCheatPath.LastIndexOf('/') + 1);
	}

	public virtual T Value
	{
		get { return value; }
	}

	public void Reset()
	{
		value = originalValue;
	}
	
	protected T GetValueInternal() { return value; }
	protected void SetValueInternal(T zValue) { value = zValue; }
	
	public string GetDebugPrintName()
	{
		return debugPrintName;
	}

	public string GetDebugPrintValue()
	{
		return value.ToString();
	}
}
