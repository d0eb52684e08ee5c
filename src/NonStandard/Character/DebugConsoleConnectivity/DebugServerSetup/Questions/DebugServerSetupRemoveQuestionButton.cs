/// <summary>
/// Marker button type that the question row finds in order to send remove requests.
/// </summary>
public class DebugServerSetupRemoveQuestionButton : DebugServerSetupButton
{
}
