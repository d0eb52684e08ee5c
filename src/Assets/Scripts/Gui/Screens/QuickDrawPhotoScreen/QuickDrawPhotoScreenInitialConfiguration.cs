using Newtonsoft.Json;

/// <summary>
/// There is no parameterless constructor, so a description must be passed at creation.
/// </summary>
[JsonObject( MemberSerialization.OptIn )]
public class QuickDrawPhotoScreenInitialConfiguration : GuiScreenInitialConfiguration
{
    [JsonProperty]
    private string description;

    /// <summary>
    /// The description is stored as given, and null stays null.
    /// </summary>
    public QuickDrawPhotoScreenInitialConfiguration( string zDescription )
    {
        this.description = zDescription;
    }

    /// <summary>
    /// The descriptio of what you drew.  Should be the persons name and what
    /// they drew.  Implmentation will have details.
    /// </summary>
    public string Description
    {
        get
        {
            return description;
        }
    }
}
