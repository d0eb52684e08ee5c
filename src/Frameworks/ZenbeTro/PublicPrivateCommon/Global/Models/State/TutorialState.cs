/*
 * Holds the saved active and previous tutorial types. Because the class opts in, Json.NET
 * serializes only the two fields marked JsonProperty.
 */
using Newtonsoft.Json;

/// <summary>
/// Class containing all the state for the tutorials.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class TutorialState : SaveableState, IWritableTutorialState {

    /// <summary>
    /// NONE in both slots means no tutorial is active and there is none to return to.
    /// </summary>
    public TutorialState() {
        activeTutorialType = eTutorialType.NONE;
        previousTutorialType = eTutorialType.NONE;
    }

    [JsonProperty]
    private eTutorialType activeTutorialType;
    [JsonProperty]
    private eTutorialType previousTutorialType;

    public eTutorialType ActiveTutorialType {
        get {
            return activeTutorialType;
        }
    }

    public eTutorialType PreviousTutorialType {
        get {
            return previousTutorialType;
        }
    }

    /// <summary>
    /// Explicit interface implementation, so the setters are reachable only through a reference
    /// typed as IWritableTutorialState, such as the one TutorialController uses.
    /// </summary>
    eTutorialType IWritableTutorialState.ActiveTutorialType
    {
        get {
            return activeTutorialType;
        }
        set {
            activeTutorialType = value;
        }
    }

    eTutorialType IWritableTutorialState.PreviousTutorialType
    {
        get {
            return previousTutorialType;
        }
        set {
            previousTutorialType = value;
        }
    }
}
