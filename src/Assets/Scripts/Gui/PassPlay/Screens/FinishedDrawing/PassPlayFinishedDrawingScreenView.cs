/*
 * View for the pass-play finished-drawing screen. It shows the reveal container on the first
 * refresh and hides it on the first refresh during the IN transition phase. Each refresh goes to
 * the drawing view and to the ticket view reached through the reference's Value. ChangeNumber
 * writes a number into the reveal label.
 */
using UnityEngine;

public class PassPlayFinishedDrawingScreenView : GuiTransitioningScreenView<PassPlayFinishedDrawingScreenState>
{
	[SerializeField] private PassPlayFinishedDrawingScreenDrawingCreationView drawingView;
	[SerializeField] private PassPlayFinishedDrawingScreenTicketViewTabMo ticketView;
	[SerializeField] private GameObject revealContainer;
	[SerializeField] private UILabel revealNumber;

	public override eGuiScreenType ScreenType { get { return eGuiScreenType.PASS_PLAY_FINISHED_DRAWING; } }

	public override void BeforeFirstRefresh()
	{
		base.BeforeFirstRefresh();
		drawingView.BeforeFirstRefresh();

        revealContainer.SetActive(true);
	}

	public override void RefreshView (PassPlayFinishedDrawingScreenState zScreenState)
	{
		drawingView.RefreshView(zScreenState);
		ticketView.Value.RefreshView();

        // Any refresh during the IN phase hides the reveal, so it stays visible only until then.
        if (zScreenState.TransitionPhase == eTransitionPhase.IN)
        {
            revealContainer.SetActive(false);
        }

        base.RefreshView(zScreenState);
	}

    public void ChangeNumber(int zNumber)
    {
        revealNumber.text = zNumber.ToString();
    }
}
