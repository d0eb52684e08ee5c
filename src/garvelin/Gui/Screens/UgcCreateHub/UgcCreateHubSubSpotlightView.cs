/*
 * Base class for spotlight panels: RefreshView shows or hides the visuals root. Subclasses
 * override Show, call the base, and fill their content through the ticket and scenario card
 * helpers.
 */
using UnityEngine;

public class UgcCreateHubSubSpotlightView : MonoBehaviour
{
	[SerializeField]
	private UgcCreateHubSpotlightTicketView ticketView;

	[SerializeField]
	private UgcCreateHubSpotlightScenarioCardView scenarioCardView;

	[SerializeField]
	private GameObject visuals;

	public virtual void RefreshView(bool zShouldShow, eUgcChallengeType zChallengeType)
	{
		if (zShouldShow)
		{
			Show(zChallengeType);
		}
		else
		{
			Hide();
		}
	}

	protected virtual void Show(eUgcChallengeType zChallengeType)
	{
		visuals.EnsureActive(true);
	}

	protected virtual void Hide()
	{
		visuals.EnsureActive(false);
	}

	protected virtual void RefreshTicketView(bool zIsShelved, string zChallengeId)
	{
		ticketView.RefreshView(zIsShelved, zChallengeId);
	}

	/// <summary>
	/// The flag is passed through to the card view, where it picks the suggested heading or the
	/// continue-existing heading.
	/// </summary>
	protected void RefreshScenarioCard(string zChallengeId, bool zShowSuggestion)
	{
		scenarioCardView.RefreshView(zChallengeId, zShowSuggestion);
	}
}
