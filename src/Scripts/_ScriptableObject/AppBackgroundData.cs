/*
 * Defines the JSON shape of background data: a root with a list of scenarios and a list of screen
 * backgrounds. Each entry inherits a texture path, UV rectangle and sequence type from
 * BaseBackgroundData. With opt-in serialization, only members marked JsonProperty are read or
 * written. So the private fields are filled from JSON, while the icon and card copies on Scenario
 * exist only at runtime.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class AppBackgroundData
{
    /// <summary>
    /// Both lists start empty, so a document missing either key still yields an empty list, not
    /// null.
    /// </summary>
    [JsonProperty]
    public List<Scenario> scenarios = new List<Scenario>();

    [JsonProperty]
    public List<AppBackground> backgrounds = new List<AppBackground>();
}

[JsonObject(MemberSerialization.OptIn)]
public class AppBackground : BaseBackgroundData
{
    /// <summary>
    /// Set only by the JSON reader; code outside the class can read it through the getter but not
    /// change it.
    /// </summary>
    [JsonProperty]
    private eGuiScreenType screenType;
    public eGuiScreenType ScreenType
    {
        get
        {
            return this.screenType;
        }
    }
}

[JsonObject(MemberSerialization.OptIn)]
public class UgcAppBackground : AppBackground
{
    /// <summary>
    /// Adds a challenge type on top of the screen type inherited from AppBackground.
    /// </summary>
    [JsonProperty]
    private eUgcChallengeType ugcChallengeType;
    public eUgcChallengeType UgcChallengeType
    {
        get
        {
            return this.ugcChallengeType;
        }
    }
}

[JsonObject(MemberSerialization.OptIn)]
public class Scenario : BaseBackgroundData
{

    /// <summary>
    /// Values count up from HOME = 0, so INTO_THE_WILD is 1 and SCENARIO_12 is 12; NONE is -1 and
    /// DEBUG is 99. Inserting or reordering members changes which member each integer stored in
    /// JSON maps to.
    /// </summary>
    public enum eScenarioType
    {
        NONE        = -1,
        HOME        = 0,
        INTO_THE_WILD,
        BACK_TO_SCHOOL,
        TRAVEL,
        ROCK,
        FEAR,
        LOVE,
        FUNFAIR,
        CRIME,
        HOME_LIFE,
        CREATIVITY,
        SCENARIO_11,
        SCENARIO_12,
        DEBUG       = 99,
    }

    [JsonProperty]
    private int scenarioId;
    /// <summary>
    /// Exposes the integer id as a string, so 7 becomes "7".
    /// </summary>
    public string ScenarioId
    {
        get
        {
            return this.scenarioId.ToString();
        }
    }

    [JsonProperty]
    private string scenarioName;
    public string ScanarioName
    {
        get
        {
            return this.scenarioName;
        }
    }

    [JsonProperty]
    private eScenarioType scenarioType;
    public eScenarioType ScenarioType
    {
        get
        {
            return this.scenarioType;
        }
    }

    [JsonProperty]
    private string iconTexturePath;

    [JsonProperty]
    private string cardTexturePath;

    /// <summary>
    /// Not marked JsonProperty, so it starts null after loading and only LoadIcon sets it.
    /// </summary>
    private string scenarioIcon = null;
    public string ScenarioIcon
    {
        get
        {
            return this.scenarioIcon;
        }
    }

    private string scenarioCard = null;
    public string ScenarioCard
    {
        get
        {
            return this.scenarioCard;
        }
    }

    public void UnloadIcon()
    {
        scenarioIcon = null;
    }

    /// <summary>
    /// Copies the icon path once; later calls do nothing until UnloadIcon resets the field. If the
    /// path is null, the field stays null and the next call tries again.
    /// </summary>
    public void LoadIcon()
    {
        if (this.scenarioIcon != null)
        {
            return;
        }
        this.scenarioIcon = iconTexturePath;
    }

    public void UnloadCardTexture()
    {
        scenarioCard = null;
    }
    /// <summary>
    /// Works like LoadIcon for the card path and pairs with UnloadCardTexture.
    /// </summary>
    public void LoadScenarioCard()
    {
        if (this.scenarioCard != null)
        {
            return;
        }
        this.scenarioCard = this.cardTexturePath;
    }
}
