/// <summary>
/// Base class for a named cheat value. Initialise runs the subclass's OnInitialise at most once.
/// Subclasses pass SetValue and GetValue as delegates, so registered controls and Value share one
/// field.
/// </summary>
public abstract class CheatVariable<T>
{
    protected string name;
    protected T value;

    private bool initialised;

    public T Value
	{
		get
		{
			return(this.value);
		}
		set
		{
			this.value = value;
		}
	}

    protected void Initialise()
    {
        if(this.initialised == true)
        {
            return;
        }

        this.OnInitialise();

        this.initialised = true;
    }

    protected void SetValue(T zValue)
    {
        this.value = zValue;
    }

    protected T GetValue()
    {
        return(this.value);
    }

    protected abstract void OnInitialise();
}
