/*
 * The scenario card in the spotlight. It shows the scenario's card texture and copies size,
 * position and rotation from a per-scenario placement widget found among its children. Child
 * components are found lazily in Start or on first use, so RefreshCard can run before Start.
 */
using UnityEngine;

public class UgcCreateHubSpotlightScenarioCardContainerView : MonoBehaviour
{
    private UITexture cardTexture;
    private UgcCreateHubSpotlightScenarioCardPositionContainerView positionContainer;

    /// <summary>
    /// This starts at the enum's default value, so a first RefreshCard with that value returns
    /// early without drawing anything.
    /// </summary>
    private Scenario.eScenarioType currentScenarioType;

    private void Start()
    {
        Initialise();
    }

    private void Initialise()
    {
        // Each lookup runs only while its field is null, so repeated calls keep the first
        // components found.
        if (cardTexture == null)
        {
            cardTexture = GetComponentInChildren<UITexture>();
        }
        if(positionContainer == null)
        {
            positionContainer = GetComponentInChildren<UgcCreateHubSpotlightScenarioCardPositionContainerView>();
        }
    }

    public void RefreshCard(Scenario.eScenarioType zScenarioType)
    {
        if(currentScenarioType == zScenarioType)
        {
            return;
        }
        currentScenarioType = zScenarioType;

        Texture textureForScenario = SingletonMonoBehaviour<ScenarioDataManager>.Instance.GetCardTexture(zScenarioType);
        SetTextures(textureForScenario);

        // Only positionContainer is checked here; SetTextures has already initialised cardTexture.
        if(positionContainer == null)
        {
            Initialise();
        }

        // The container picks the placement widget for this scenario, and the card copies its
        // geometry.
        UgcCreateHubSpotlightScenarioCardPositionWidget widgetPosition = positionContainer.RefreshScenarioCardPositionWidget(zScenarioType);
        SetCardWidget(widgetPosition.Widget);
    }

    private void SetTextures(Texture zNewTexture)
    {
        if(cardTexture == null)
        {
            Initialise();
        }
        cardTexture.mainTexture = zNewTexture;
    }

    private void SetCardWidget(UIWidget zDesiredWidget)
    {
        // Size, position and rotation are copied from the placement widget; scale is left
        // unchanged.
        cardTexture.width = zDesiredWidget.width;
        cardTexture.height = zDesiredWidget.height;
        cardTexture.transform.localPosition = zDesiredWidget.transform.localPosition;
        cardTexture.transform.localRotation = zDesiredWidget.transform.localRotation;
    }
}
