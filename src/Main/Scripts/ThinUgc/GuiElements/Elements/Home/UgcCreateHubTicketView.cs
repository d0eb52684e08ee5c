/*
 * A ticket card that shows a challenge's localised heading, description and scenario colour. All
 * three are looked up from the challenge data list by id and redrawn only when the id changes.
 */
using UnityEngine;

public class UgcCreateHubTicketView : WidgetLayoutElement
{
    [SerializeField]
    private DynamicLocalisedLabel heading;
    [SerializeField]
    private DynamicLocalisedLabel description;
    [SerializeField]
    private UISprite scenarioColourSprite;

    /// <summary>
    /// Starts null so the first non-null id always draws; it is protected so subclasses can read
    /// it.
    /// </summary>
    protected string currentChallengeId;

    public virtual void RefreshView(string zChallengeId)
    {
        if(currentChallengeId != zChallengeId)
        { 
            UGCChallengeData data = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetChallenge(zChallengeId);
            string titleId = data.GetName();
            string descriptionId = data.GetDescription();

            SetHeading(titleId);
            SetDescription(descriptionId);

            // The strip colour comes from the challenge's scenario, not the challenge itself.
            Color scenarioColour = SingletonMonoBehaviour<ScenarioDataManager>.Instance.GetScenarioColour(data.Scenario);
            SetScenarioColour(scenarioColour);

            // The id is stored only after all three fields are set.
            currentChallengeId = zChallengeId;
        }
    }

    private void SetHeading(string zHeadingStringId)
    {
        heading.SetText(zHeadingStringId);
    }

    private void SetDescription(string zDescriptionStringId)
    {
        description.SetText(zDescriptionStringId);
    }

    private void SetScenarioColour(Color zScenarioColour)
    {
        scenarioColourSprite.color = zScenarioColour;
    }
}
