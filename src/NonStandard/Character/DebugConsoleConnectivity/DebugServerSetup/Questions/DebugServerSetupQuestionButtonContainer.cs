/*
 * One question row in the setup list. On Awake it finds its four child buttons and turns each
 * click into a setup view call carrying this row's questionId. Setters let the view push the id,
 * the displayed number, the round, the scenario and the toggle state into the row and its buttons.
 */
using UnityEngine;

public class DebugServerSetupQuestionButtonContainer : MonoBehaviour
{
	/// <summary>
	/// Identifies the question to the setup view; it is separate from the displayed number set by
	/// SetQuestionNumber.
	/// </summary>
	[SerializeField]
	public int questionId;
	
	[SerializeField]
	private DebugServerSetupAreaView setupView;
	
	[SerializeField]
	private UILabel questionNumberLabel;
	
	private DebugServerSetupQuestionToggleButton toggleButton;
	private DebugServerSetupQuestionScenarioButton scenarioButton;
	private DebugServerSetupQuestionRoundButton roundButton;
	private DebugServerSetupRemoveQuestionButton removeButton;

	protected void Awake()
	{
		// Passing true includes inactive children, so buttons on disabled objects are still found.
		// Each of the four button types must exist under this object, or the listener registration
		// below meets a null.
		toggleButton = GetComponentInChildren<DebugServerSetupQuestionToggleButton>(true);
		scenarioButton = GetComponentInChildren<DebugServerSetupQuestionScenarioButton>(true);
		roundButton = GetComponentInChildren<DebugServerSetupQuestionRoundButton>(true);
		removeButton = GetComponentInChildren<DebugServerSetupRemoveQuestionButton>(true);
		
		toggleButton.ButtonClickedEvent.RegisterListener(HandleToggleButtonClicked);
		scenarioButton.ButtonClickedEvent.RegisterListener(HandleScenarioButtonClicked);
		roundButton.ButtonClickedEvent.RegisterListener(HandleRoundButtonClicked);
		removeButton.ButtonClickedEvent.RegisterListener(HandleRemoveButtonClicked);
	}

	public void SetQuestionId(int zId)
	{
		questionId = zId;
	}

	public void SetQuestionNumber(int zNumber)
	{
		questionNumberLabel.text = zNumber.ToString();
	}

	public void SetRoundType(RoundTypeEnumUtil.eRoundType zRoundType)
	{
		roundButton.SetRound(zRoundType);
	}

	public void SetScenarioType(Scenario.eScenarioType zScenarioType)
	{
		scenarioButton.SetScenario(zScenarioType);
	}

	public void SetToggle(bool zToggle)
	{
		toggleButton.SetToggle(zToggle);
	}

	private void HandleToggleButtonClicked()
	{
		// The toggle button also flips its own state on the same click, because its base class
		// registers its own click listener.
		setupView.SetQuestionToggle(questionId);
	}

	private void HandleScenarioButtonClicked()
	{
		setupView.OpenScenarios(questionId);
	}
	
	private void HandleRoundButtonClicked()
	{
		setupView.OpenRounds(questionId);
	}

	private void HandleRemoveButtonClicked()
	{
		setupView.RemoveQuestion(questionId);
	}


}
