/*
 * Shows the active drawing canvas's zoom level as a label such as "x1.5". BeforeFirstRefresh picks
 * one of three zoomable containers from the screen intent, and must run before RefreshView.
 * RefreshView reads DisplayedZoom from that container and formats it to one decimal. The counter
 * shows only when zoomed past the minimum or panning, and never once the screen is OUT.
 */
using UnityEngine;

public class DrawingScreenZoomCounterView : MonoBehaviour
{
	[SerializeField] private UILabel counterLabel;
	[SerializeField] private GuiDrawingZoomableImageView ugcZoomableContainer;
	[SerializeField] private GuiDrawingZoomableImageView partyGameZoomableContainer;
	[SerializeField] private GuiDrawingZoomableImageView partyGameNoTicketZoomableContainer;

	private GuiDrawingZoomableImageView zoomableContainer;

	private UIWidget widget;

	public void BeforeFirstRefresh()
	{
		DrawingScreenState drawingScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as DrawingScreenState;

		// Intents not listed leave the previously chosen container in place.
		switch (drawingScreenState.Intent)
		{
			case eDrawingScreenIntent.CHALLENGE_DRAWING:
				this.zoomableContainer = this.ugcZoomableContainer;
				break;
			case eDrawingScreenIntent.PARTY_GAME_TOP_DRAWER_DRAWING :
			case eDrawingScreenIntent.PARTY_GAME_CANVAS_DRAWING :
				this.zoomableContainer = this.partyGameNoTicketZoomableContainer;
				break;
			case eDrawingScreenIntent.PARTY_GAME_QUICK_DRAW_DRAWING :
			case eDrawingScreenIntent.PASS_PLAY_DRAWING:
				this.zoomableContainer = this.partyGameZoomableContainer;
				break;
		}
	}

	public void RefreshView()
	{
		float zoomedAmount = this.zoomableContainer.DisplayedZoom;
		string drawingZoomedAmount = this.ConvertZoomAmountToString(zoomedAmount);
		this.SetLabel(drawingZoomedAmount);
		this.SetVisibility(zoomedAmount);
	}

	private string ConvertZoomAmountToString(float zZoomAmount)
	{
		float roundedAmount = this.ConvertToTwoDecimalPlaces(zZoomAmount);
		string zoomString = this.AdaptZoomString(roundedAmount);
		return zoomString;
	}

	private float ConvertToTwoDecimalPlaces(float zZoomAmount)
	{
		// Rounds to the nearest tenth: 1.26 becomes 12.6, rounds to 13 and gives 1.3.
		float rounded = Mathf.Round(zZoomAmount * 10f) / 10f;
		return rounded;
	}

	private string AdaptZoomString(float zRoundedAmount)
	{
		string result = zRoundedAmount.ToString();

		// Whole values gain a trailing ".0", so 2 reads "2.0" rather than "2", while 1.3 is
		// unchanged.
		if ((zRoundedAmount % 1) == 0)
		{
			result += ".0";
		}

		return result;
	}

	private void SetLabel(string zZoomedAmount)
	{
		this.counterLabel.text = "x" + zZoomedAmount;
	}

	private void SetVisibility(float zZoomAmount)
	{
		bool showCounter = this.CanShowCounter(zZoomAmount);
		if (showCounter)
		{
			this.ActivateVisibility();
		}
		else
		{
			this.DeactivateVisibility();
		}
	}

	private bool CanShowCounter(float zZoomAmount)
	{
		// Example: at minimum zoom with a non-PAN tool the counter hides; switching to PAN shows
		// it even at minimum; an OUT phase hides it in either case.
		bool canShow = (this.IsZoomCountGreaterThanMin(zZoomAmount) || this.IsCurrentToolPan()) && !this.HasScreenTransitionedOut();
		return canShow;
	}

	private bool IsZoomCountGreaterThanMin(float zZoomAmount)
	{
		if (zZoomAmount > this.zoomableContainer.MinZoom)
		{
			return true;
		}
		return false;
	}

	private bool IsCurrentToolPan()
	{
		DrawingActivityState drawingActivityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as DrawingActivityState;
		if (drawingActivityState == null)
		{
			return false;
		}
		if (drawingActivityState.ToolState.CurrentTool == eDrawingToolType.PAN)
		{
			return true;
		}
		return false;
	}

	private bool HasScreenTransitionedOut()
	{
		DrawingScreenState drawingScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as DrawingScreenState;
		// Only OUT counts as transitioned out; unlisted phases count as not out.
		switch (drawingScreenState.TransitionPhase)
		{
			case eTransitionPhase.TRANSITIONING_IN:
			case eTransitionPhase.IN:
			case eTransitionPhase.TRANSITIONING_OUT:
				return false;
			case eTransitionPhase.OUT:
				return true;
			default:
				return false;
		}
	}

	private void ActivateVisibility()
	{
		// Alpha is reset before activation so the counter always reappears at full alpha.
		this.ResetAlpha();
		this.gameObject.SetActive(true);
	}

	private void ResetAlpha()
	{
		// The widget is fetched lazily because Unity runs Awake only once the object first becomes
		// active, and this can run while the object is still inactive.
		if (this.IsWidgetNull())
		{
			this.SetWidget();
		}
		this.widget.alpha = 1f;
	}

	private void DeactivateVisibility()
	{
		this.gameObject.SetActive(false);
	}

	private bool IsWidgetNull()
	{
		if (this.widget != null)
		{
			return false;
		}
		return true;
	}

	private void SetWidget()
	{
		this.widget = this.GetComponent<UIWidget>();
	}

	private void Awake()
	{
		this.SetWidget();
	}
}
