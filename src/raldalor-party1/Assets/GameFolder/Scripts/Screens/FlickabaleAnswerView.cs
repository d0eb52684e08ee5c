/*
 * One flickable answer card on the choose-answer screen. Pressing its inner button raises
 * ButtonPressedEvent with its answer number as text. Each RefreshView compares that number with
 * the chosen answer id: the selected card shows the local player's card texture, takes the guide
 * widget's size, floats and blocks its button. Once the flick completes, a sequence is started and
 * advanced every refresh. Awake records the flick widget's original size so unselected cards
 * return to it.
 */
using UnityEngine;

public class FlickableAnswerView : FlickableObjectView
{
	[SerializeField]
	private Material cardMaterial;

	[SerializeField]
	private GuiSimpleButtonView button;

	[SerializeField]
	private UIWidget cardWidgetGuide;

	[SerializeField]
	private UIWidget depthControlWidget;

	[SerializeField]
	private Sequence chosenCardFlickedSequence;

	/// <summary>
	/// Float depth used instead of the base value when the screen shows five or more answers.
	/// </summary>
	[SerializeField]
	private float floatingObjectFloatZFivePlusAnswers = -550f;

	/// <summary>
	/// Compared with the chosen answer id to detect selection, and sent as text when the button is
	/// pressed.
	/// </summary>
	[SerializeField]
	private int answerNumber = 1;

	/// <summary>
	/// Set from outside; the transition view reads its Side to find the chosen card and its state
	/// to decide completion.
	/// </summary>
	private DebugScreenSideSlideTransition leavingTransition;

	/// <summary>
	/// Captured in Awake before any selection resizing, so these hold the unselected size.
	/// </summary>
	private int originalFlickViewWidgetWidth;

	private int originalFlickViewWidgetHeight;

	/// <summary>
	/// IsSelected as read at the end of the last RefreshView.
	/// </summary>
	private bool wasSelectedLastRefresh;

	/// <summary>
	/// Zero until SetNumAnswers is called, which keeps GetFloatZ on the base value.
	/// </summary>
	private int numAnswers;

	private WrappedEvent<ChooseAnswerScreenAnswerButtonClickedEventArgs> buttonPressedEvent = new WrappedEvent<ChooseAnswerScreenAnswerButtonClickedEventArgs>();

	public IListenableEvent<ChooseAnswerScreenAnswerButtonClickedEventArgs> ButtonPressedEvent
	{
		get
		{
			return buttonPressedEvent;
		}
	}

	public DebugScreenSideSlideTransition LeavingTransition
	{
		get
		{
			return leavingTransition;
		}
		set
		{
			leavingTransition = value;
		}
	}

	public int OriginalFlickViewWidgetWidth
	{
		get
		{
			return originalFlickViewWidgetWidth;
		}
	}

	public int OriginalFlickViewWidgetHeight
	{
		get
		{
			return originalFlickViewWidgetHeight;
		}
	}

	public bool WasSelectedLastRefresh
	{
		get
		{
			return wasSelectedLastRefresh;
		}
	}

	public int AnswerNumber
	{
		get
		{
			return answerNumber;
		}
	}

	public int ButtonIndex { get; set; }

	public UIWidget DepthControlWidget
	{
		get
		{
			return depthControlWidget;
		}
	}

	protected override bool IsAllowingInteraction
	{
		get
		{
			// The current screen must be a ChoosePlayerAnswerScreenState here, as the cast result
			// is used directly; interaction stops once answers start leaving.
			ChoosePlayerAnswerScreenState choosePlayerAnswerScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as ChoosePlayerAnswerScreenState;
			return base.IsAllowingInteraction && choosePlayerAnswerScreenState.State != ChoosePlayerAnswerScreenState.eScreenFlowState.ANSWERS_LEAVING;
		}
	}

	public bool IsSelected
	{
		get
		{
			// Example: answerNumber 3 with ChosenAnswerId 3 gives true; any other id gives false.
			return AnswerNumber == SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChosenAnswerId;
		}
	}

	/// <summary>
	/// Records the flick widget's size once, before any RefreshView can resize it to the guide
	/// widget.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		button.ButtonPressedEvent.RegisterListener(HandleButtonPressed);
		originalFlickViewWidgetWidth = FlickConfirmView.TargetWidget.width;
		originalFlickViewWidgetHeight = FlickConfirmView.TargetWidget.height;
	}

	/// <summary>
	/// Virtual so subclasses can add their own cleanup; it clears the texture set on cardMaterial.
	/// </summary>
	protected virtual void OnDestroy()
	{
		ClearCardImage();
	}

	/// <summary>
	/// Does nothing when no card material is assigned; passing null clears the image.
	/// </summary>
	public void SetCardImage(Texture zCardTexture)
	{
		if (cardMaterial != null)
		{
			cardMaterial.mainTexture = zCardTexture;
		}
	}

	public void ClearCardImage()
	{
		SetCardImage(null);
	}

	/// <summary>
	/// Also passes the number to the flick view when it is the choose-answer variant, so both hold
	/// the same id.
	/// </summary>
	public void SetAnswerNumber(int zAnswer)
	{
		answerNumber = zAnswer;
		GuiFlickConfirmChoosePlayerAnswerScreenView guiFlickConfirmChoosePlayerAnswerScreenView = FlickConfirmView as GuiFlickConfirmChoosePlayerAnswerScreenView;
		if (guiFlickConfirmChoosePlayerAnswerScreenView != null)
		{
			guiFlickConfirmChoosePlayerAnswerScreenView.SetAnswerId(zAnswer);
		}
	}

	public void SetNumAnswers(int zNumAnswers)
	{
		numAnswers = zNumAnswers;
	}

	public override void RefreshView()
	{
		base.RefreshView();
		// Texture and size use one reading of selection so they agree within a refresh.
		bool flag = IsSelected;
		RefreshCardTexture(flag);
		RefreshFlickableWidgetSize(flag);
		wasSelectedLastRefresh = IsSelected;
		RefreshFlickedSequence();
	}

	/// <summary>
	/// Flick views of other types report true; otherwise the result is whether the flick view is
	/// still on screen.
	/// </summary>
	public bool ShouldRunLeavingTransition()
	{
		GuiFlickConfirmChoosePlayerAnswerScreenView guiFlickConfirmChoosePlayerAnswerScreenView = FlickConfirmView as GuiFlickConfirmChoosePlayerAnswerScreenView;
		if (guiFlickConfirmChoosePlayerAnswerScreenView != null)
		{
			return guiFlickConfirmChoosePlayerAnswerScreenView.IsOnScreen();
		}
		return true;
	}

	/// <summary>
	/// Starts the sequence once the flick completes and steps it by the frame delta each refresh;
	/// if the flick is still complete after the sequence stops, the next refresh begins it again.
	/// </summary>
	private void RefreshFlickedSequence()
	{
		if (FlickConfirmView.IsFlickComplete() && !chosenCardFlickedSequence.IsRunning)
		{
			chosenCardFlickedSequence.Begin();
		}
		if (chosenCardFlickedSequence.IsRunning)
		{
			chosenCardFlickedSequence.Advance(Time.deltaTime);
		}
	}

	/// <summary>
	/// Only the selected card gets the local player's card texture; deselecting leaves the last
	/// texture in place.
	/// </summary>
	private void RefreshCardTexture(bool zIsSelected)
	{
		if (zIsSelected)
		{
			Texture texture = SingletonMonoBehaviour<CardTextureProvider>.Instance.GetTexture(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer().CardId);
			SetCardImage(texture);
		}
	}

	/// <summary>
	/// A selected card takes cardWidgetGuide's width and height; an unselected one returns to the
	/// size recorded in Awake.
	/// </summary>
	private void RefreshFlickableWidgetSize(bool zIsSelected)
	{
		int zWidth = ((!zIsSelected) ? originalFlickViewWidgetWidth : cardWidgetGuide.width);
		int zHeight = ((!zIsSelected) ? originalFlickViewWidgetHeight : cardWidgetGuide.height);
		FlickConfirmView.TargetWidget.SetDimensions(zWidth, zHeight);
	}

	protected override bool IsChildInteractionBlocked(IGuiInteractiveElement zChild)
	{
		if (base.IsChildInteractionBlocked(zChild))
		{
			return true;
		}
		if (zChild is GuiAbstractButtonView)
		{
			// Buttons are blocked on the selected card and while the card slides out; other
			// children follow only the base rule.
			bool flag = LeavingTransition != null && LeavingTransition.State == DebugTransition.eState.TRANSITIONING_OUT;
			return IsSelected || flag;
		}
		return false;
	}

	/// <summary>
	/// Only the selected card floats.
	/// </summary>
	protected override bool DecideIfObjectShouldBeFloating()
	{
		return IsSelected;
	}

	private void HandleButtonPressed()
	{
		string answer = answerNumber.ToString();
		buttonPressedEvent.Trigger(new ChooseAnswerScreenAnswerButtonClickedEventArgs(answer));
	}

	/// <summary>
	/// Example: with 5 answers the depth is floatingObjectFloatZFivePlusAnswers (-550 unless set in
	/// the inspector); with 4 the base depth applies.
	/// </summary>
	protected override float GetFloatZ()
	{
		if (numAnswers >= 5)
		{
			return floatingObjectFloatZFivePlusAnswers;
		}
		return base.GetFloatZ();
	}
}
