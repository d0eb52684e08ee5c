/*
 * Shows a full-screen debug warning driven by static fields. Callers fill Title, Message and
 * ButtonLabel and set Showing, and each Update copies them onto the labels. The close button sets
 * Showing back to false.
 */
using SmartLocalization;
using UnityEngine;

public class DebugFullScreenWarning: MonoBehaviour
{

	public static bool Showing = false;
	public static string Title;
	public static string Message;
	public static string ButtonLabel;

	
	[SerializeField]
	private GameObject blocker;
	[SerializeField]
	private UILabel titleLabel;
	[SerializeField]
	private UILabel messageLabel;
	[SerializeField]
	private UILabel buttonLabel;
	[SerializeField]
	private GuiSimpleButtonView closeButton;


	protected virtual void Awake()
	{
		closeButton.ButtonClickedEvent.RegisterListener(HandleCloseButtonClicked);
	}

	protected virtual void Update()
	{
		if(blocker != null)
		{
			blocker.EnsureActive(Showing);
		}

		if(Showing)
		{
			//display data
			RefreshDebugData();
		}
		else
		{
			// Runs every frame while hidden, so text set before Showing turns true is wiped by any
			// Update in between. Set the text and Showing before the next Update runs.
			ClearDebugData();
		}
	}

	private void RefreshDebugData()
	{
		titleLabel.text = string.IsNullOrEmpty(Title) ? string.Empty : Title;
		messageLabel.text = string.IsNullOrEmpty(Message) ? string.Empty : Message;
		buttonLabel.text = string.IsNullOrEmpty(ButtonLabel) ? "CLOSE" : ButtonLabel;
	}

	private void ClearDebugData()
	{
		Title = string.Empty;
		Message = string.Empty;
		ButtonLabel = string.Empty;
	}

	private void HandleCloseButtonClicked()
	{
		Showing = false;
		blocker.EnsureActive(false);
	}

}
