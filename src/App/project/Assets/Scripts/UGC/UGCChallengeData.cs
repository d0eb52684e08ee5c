/*
 * Describes one user-generated-content challenge as read from JSON. Under opt-in serialization
 * only the two fields marked JsonProperty, the challenge id and the scenario number, are read and
 * written. The text getters return string ids built from the challenge id by DisplayTextHelper,
 * not display text. Scenario turns the stored int into the enum through ScenarioDataManager each
 * time it is read.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
[System.Serializable]
public class UGCChallengeData
{
    public UGCChallengeData(string zId, int zScenario)
    {
        appChallengeId = zId;
        scenario = zScenario;
    }

    public UGCChallengeData()
    {
    }

    [JsonProperty]
    public string appChallengeId;
    
    [JsonProperty]
    int scenario;
    
    /// <summary>
    /// Not marked JsonProperty, so it is never serialized and stays 0 after a load until
    /// SetOrderIndex is called.
    /// </summary>
    int orderIndex;

    public Scenario.eScenarioType Scenario
    {
        // Looked up on every read, so it follows whatever ScenarioDataManager maps the current int
        // to.
        get { return SingletonMonoBehaviour<ScenarioDataManager>.Instance.GetScenarioType(scenario); }
    }

    public void SetScenario(int zScenario)
    {
        scenario = zScenario;
    }

    public void SetOrderIndex(int zIndex)
    {
        orderIndex = zIndex;
    }

    public string GetName()
    {
        return DisplayTextHelper.GetStringIdForUgcChallengeName(appChallengeId);
    }

    public string GetDescription()
    {
        return DisplayTextHelper.GetStringIdForUgcChallengeDescription(appChallengeId);
    }

    public string GetPhotoInstructions()
    {
        return DisplayTextHelper.GetStringIdForUgcChallengePhotoInstructions(appChallengeId);
    }
    
    public string GetPassItOnDescription()
    {
        return DisplayTextHelper.GetStringIdForPassItOnChallengeDescription(appChallengeId);
    }

    public string GetSubsequentPassItOnDescription()
    {
        return DisplayTextHelper.GetStringIdForSubsequentPassItOnChallengeDescription(appChallengeId);
    }

    public int GetOrderIndex()
    {
        return orderIndex;
    }
}
