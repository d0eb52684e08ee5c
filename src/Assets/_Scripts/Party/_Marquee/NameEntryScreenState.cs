/*
 * Serialized state of the name entry screen: the entered name and whether the disconnect dialog is
 * showing. Both are publicly readable and written only through the explicit
 * IWritableNameEntryScreenState members.
 */
using Newtonsoft.Json;

[JsonObject( MemberSerialization.OptIn)]
public class NameEntryScreenState : TransitioningGuiScreenState, IWritableNameEntryScreenState
{
    [JsonProperty]
    private string name;

    [JsonProperty]
    private bool showDisconnectDialog;

    /// <summary>
    /// Starts with the dialog hidden and the name as given, which is "" when the argument is
    /// omitted. Passing null stores null.
    /// </summary>
    public NameEntryScreenState( string zInitialName = "" ) : base ( eGuiScreenType.NAME_ENTRY )
    {
        showDisconnectDialog = false;
        name = zInitialName;
    }

    /// <summary>
    /// Sets the same starting values as the other constructor. NameEntryScreenInitialConfiguration
    /// has no fields to copy.
    /// </summary>
    public NameEntryScreenState( NameEntryScreenInitialConfiguration zInitialConfig, string zInitialName = "" ) : base ( eGuiScreenType.NAME_ENTRY )
    {
        showDisconnectDialog = false;
        name = zInitialName;
    }

    public string Name
    {
        get
        {
            return name;
        }
    }

    /// <summary>
    /// Whether or not we are showing the disconnected dialog from the server.  Can be a dialog for not connected or being disconnected mid game.
    /// </summary>
    public bool ShowDisconnectDialog
    {
        get
        {
            return showDisconnectDialog;
        }
    }


    string IWritableNameEntryScreenState.Name
    {
        set
        {
            name = value;
        }

        get
        {
            return name;
        }
    }

    bool IWritableNameEntryScreenState.ShowDisconnectDialog
    {
        set
        {
            showDisconnectDialog = value;
        }

        get
        {
            return showDisconnectDialog;
        }
    }

}
