/*
 * Field-free configuration for the confirm-profile screen, with one shared instance named nothing.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class ConfirmProfileScreenInitialConfiguration : GuiScreenInitialConfiguration
{
	public ConfirmProfileScreenInitialConfiguration()
	{
	}

	public static ConfirmProfileScreenInitialConfiguration nothing = new ConfirmProfileScreenInitialConfiguration();
}
