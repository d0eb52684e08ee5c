/*
 * Configuration for the name entry screen that adds no fields. The static field nothing is a
 * shared instance with no data.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn )]
public class NameEntryScreenInitialConfiguration : GuiScreenInitialConfiguration
{
    public NameEntryScreenInitialConfiguration()
    : base()
    {
        
    }

    public static NameEntryScreenInitialConfiguration nothing = new NameEntryScreenInitialConfiguration();
}
