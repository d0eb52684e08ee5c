/// <summary>
/// Toggle button whose state the question row can set directly from stored data.
/// </summary>
public class DebugServerSetupQuestionToggleButton : DebugServerSetupToggleButton
{
	public void SetToggle(bool zToggle)
	{
		toggled = zToggle;
	}
}
