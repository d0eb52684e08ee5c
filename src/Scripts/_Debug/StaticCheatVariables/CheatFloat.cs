/// <summary>
/// A float cheat that, once constructed, registers with StaticCheatObject as a slider from min to
/// max. The initial value is not clamped to that range here.
/// </summary>
public class CheatFloat : CheatVariable<float>
{
    private float min;
    private float max;

    public CheatFloat(string zName, float zInitialValue, float zMin, float zMax)
    {
        this.name = zName;
		this.min = zMin;
		this.max = zMax;
        this.value = zInitialValue;

        this.Initialise();
    }

    protected override void OnInitialise()
    {
        StaticCheatObject.RegisterFloatSliderCheat(this.name, this.min, this.max, this.SetValue, this.GetValue);
    }
}
