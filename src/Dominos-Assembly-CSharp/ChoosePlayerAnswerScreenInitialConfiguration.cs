/*
 * Empty configuration; the factory builds the answer-choice state without reading it.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class ChoosePlayerAnswerScreenInitialConfiguration : GuiScreenInitialConfiguration
{
	public ChoosePlayerAnswerScreenInitialConfiguration()
	{
	}
}
