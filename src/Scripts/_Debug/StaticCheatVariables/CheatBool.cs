/// <summary>
/// A boolean cheat that, once constructed, registers with StaticCheatObject as a toggle that reads
/// and writes its own value.
/// </summary>
public class CheatBool : CheatVariable<bool>
{
    public CheatBool(string zName, bool zInitialValue)
    {
        this.name = zName;
        this.value = zInitialValue;

        this.Initialise();
    }

    protected override void OnInitialise()
    {
        StaticCheatObject.RegisterBooleanToggleCheat(this.name, this.SetValue, this.GetValue);
    }
}
