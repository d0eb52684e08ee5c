/*
 * Configuration for the card entry screen that carries no data. Blank is a shared empty instance.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class CardEntryScreenInitialConfiguration : GuiScreenInitialConfiguration
{
	public CardEntryScreenInitialConfiguration()
	{
		
	}

	public static CardEntryScreenInitialConfiguration Blank = new CardEntryScreenInitialConfiguration();
}
