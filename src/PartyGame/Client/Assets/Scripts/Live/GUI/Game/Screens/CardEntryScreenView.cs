/*
 * Builds and runs the card entry screen. On the first refresh with no buttons, it clones one
 * button per card texture into a table, places a spacer on each side, and derives snap points
 * midway between adjacent columns. MagneticScroll shares those points and eases the scroll view
 * onto them. The view compares the state's chosen card id each refresh, marks it on every button
 * and keeps the movement widget on that button. Card clicks are relayed only while the scroll view
 * is still. BeforeFirstRefresh and LastRefresh clear the cards, so each visit rebuilds them.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardEntryScreenView : GuiTransitioningScreenView<CardEntryScreenState>
{
	private const int TELDAREL_SPACER_WIDTH_HAX = 40;
	/// <summary>
	/// Momentum magnitude at or below which, with no drag, scrolling counts as finished and clicks
	/// are accepted again.
	/// </summary>
	private const float SCROLL_MOMENTUM_MIN = 0.001F;

	[SerializeField] private CardEntryScreenConfirmationAreaTabMo confirmationView;
	[SerializeField] private UIWidget leftSpacer = null;
	[SerializeField] private UIWidget rightSpacer = null;
	[SerializeField] private UIScrollView scrollView = null;
	[SerializeField] private CardEntryScreenCardButton cardPrefab = null;
	[SerializeField] private UITable cardTable = null;
	[SerializeField] private float momentumLimit = 0.0f;
	[SerializeField] private float lerpSpeed = 0.0f;
	[SerializeField] private bool autoPointPosition = false;
	[SerializeField] private CardEntryScreenDetachedCardMovementWidget cardMovementWidget = null;
	[SerializeField] private GuiScrollBarPositioner scrollBarPositioner = null;
    [SerializeField] private GameObject scrollViewCollider = null;

	/// <summary>
	/// Id last marked chosen on the buttons. It is compared with the state every refresh to detect
	/// a change and reset to empty whenever cards are cleared.
	/// </summary>
	private string currentChosenCardId = null;
	private CardEntryScreenCardButton detachedChosenCard = null;
	/// <summary>
	/// Set when a drag starts and cleared by CheckScrollMovementFinished; card clicks are dropped
	/// while it is set.
	/// </summary>
	private bool scrollMoving = false;
    private GuiScrollingBackgroundAffectorView bgAffector = null;
    /// <summary>
    /// Makes the background affector capture its original position only once per visit, on the
    /// first refresh in the IN phase.
    /// </summary>
    private bool setAffector = false;
	/// <summary>
	/// Signed horizontal gap between the first two buttons, set by FindPoints; -1 until then.
	/// </summary>
	private float scrollOffset = -1f;
	private WrappedEvent<CardEntryScreenCardButtonClickedEventArgs> cardButtonClickedEvent = new WrappedEvent<CardEntryScreenCardButtonClickedEventArgs>();

	private List<CardEntryScreenCardButton> cardButtonList = new List<CardEntryScreenCardButton>();
	/// <summary>
	/// Shared by reference with scrollPositioning, so clearing it here also empties the list
	/// MagneticScroll reads.
	/// </summary>
	private List<Vector2> pointsList = new List<Vector2>();
	private MagneticScroll scrollPositioning = new MagneticScroll();

    public override eGuiScreenType ScreenType { get { return eGuiScreenType.CARD_ENTRY; } }
    public IListenableEvent<CardEntryScreenCardButtonClickedEventArgs> CardButtonClickedEvent { get { return cardButtonClickedEvent; } }
    public CardEntryScreenCardButton DetachedCard { get { return detachedChosenCard; } }
    /// <summary>
    /// Null when no button has currentChosenCardId.
    /// </summary>
    private CardEntryScreenCardButton ChosenCard { get { return cardButtonList.Find(x => x.CardId == currentChosenCardId); } }

	protected override void Awake()
	{
		base.Awake();

		scrollView.onDragStarted += HandleScrollMovementStart;
        bgAffector = scrollView.GetComponent<GuiScrollingBackgroundAffectorView>();
	}

    public override void PrepareForDeviceType(eDeviceType zDeviceType)
    {
        base.PrepareForDeviceType(zDeviceType);
    }

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();

		currentChosenCardId = string.Empty;
		confirmationView.Value.BeforeFirstRefresh(false);
        SingletonMonoBehaviour<GuiBackgroundView>.Instance.ResetZoom();
        ClearOutCards();
		// Gives MagneticScroll its scroll view and tuning; this must happen before RefreshView
		// calls UpdateScrollViewPosition.
		scrollPositioning.Init(autoPointPosition, scrollView, momentumLimit, lerpSpeed);
		scrollViewCollider.EnsureActive(true);
        bgAffector.BeforeFirstRefresh();
        setAffector = false;
    }

    public override void LastRefresh()
	{
		base.LastRefresh();

		cardMovementWidget.Reset();
		ClearOutCards();
		// Cleared so the next visit derives points from the rebuilt layout.
		pointsList.Clear();
    }
	
	public override void RefreshView(CardEntryScreenState zScreenState)
	{
        if (zScreenState.TransitionPhase == eTransitionPhase.IN && !setAffector)
        {
            bgAffector.SetOriginalPosition();
            setAffector = true;
        }

		// Retries FindPoints each frame until more than one point exists, since points need at
		// least two laid-out buttons.
		CheckPointsList();
		if (cardButtonList.Count > 0)
		{
			scrollPositioning.UpdateScrollViewPosition();
		}
		// The confirmation panel is driven only outside the in and out transitions. It slides in
		// whenever the state holds a non-empty chosen id.
		if (zScreenState.TransitionPhase != eTransitionPhase.TRANSITIONING_IN && zScreenState.TransitionPhase != eTransitionPhase.TRANSITIONING_OUT)
		{
			confirmationView.Value.RefreshView(string.IsNullOrEmpty(zScreenState.ChosenCardId) == false);
		}
		// With no buttons yet, SelectedCardChanged returns without recording the id, so the change
		// is retried once cards exist.
		if (zScreenState.ChosenCardId != currentChosenCardId)
		{
			SelectedCardChanged(zScreenState.ChosenCardId);
		}

		// RecreateCards ends with currentChosenCardId empty, so a non-empty chosen id gets marked
		// on the buttons by the next refresh.
		if (cardButtonList.Count <= 0)
		{
			RecreateCards(zScreenState);
		}

		cardMovementWidget.RefreshView();

		CheckScrollMovementFinished();
		scrollBarPositioner.RepositionScrollBar();

		base.RefreshView(zScreenState);
	}

	/// <summary>
	/// Starts an eased scroll to the snap point nearest the chosen card, then marks that card as
	/// chosen.
	/// </summary>
	private void SelectedCardChanged(string zChosenCardId)
	{
		if (cardButtonList.Count <= 0)
		{
			return;
		}

		UpdateScrollViewPositionToChosenCard(zChosenCardId);
		SelectCardWithoutMovement(zChosenCardId);
	}

	private void SelectCardWithoutMovement(string zChosenCardId)
	{
		foreach (CardEntryScreenCardButton button in cardButtonList)
		{
			button.SetChosenCard(zChosenCardId);
		}
		currentChosenCardId = zChosenCardId;

		SetMovementWidgetToCard();
	}

	/// <summary>
	/// Reparents the chosen button to this screen so scrolling no longer moves it, then hands it to
	/// the movement widget. A chosen card must exist.
	/// </summary>
	public void DetachSelectedCard()
	{
		detachedChosenCard = ChosenCard;
		detachedChosenCard.transform.parent = this.transform;
		AttachChosenCardToMovementWidget();
	}

	/// <summary>
	/// The table is repositioned before spacers and points are computed, because both read the
	/// laid-out button positions. With a chosen id the view jumps straight to that card; otherwise
	/// it returns to the start.
	/// </summary>
	private void RecreateCards(CardEntryScreenState zScreenState)
	{
		ClearOutCards();
		CreateCards();
		cardTable.Reposition();
		AddSpacers();
		FindPoints();
		if (string.IsNullOrEmpty(zScreenState.ChosenCardId) == false)
		{
			SetScrollViewPositionToChosenCard(zScreenState.ChosenCardId);
		}
        else if (string.IsNullOrEmpty(zScreenState.ChosenCardId) == true)
        {
            ResetScrollViewPosition();
        }
    }

	/// <summary>
	/// Jumps without easing to the nearer of the card's candidate points, measured from the current
	/// scroll position. scrollOffset is subtracted because FindPoints shifted the table by it. For
	/// example, point x 100 with scrollOffset -200 gives position x 100, and the clip offset takes
	/// the absolute x.
	/// </summary>
	private void SetScrollViewPositionToChosenCard(string zChosenCardId)
	{
		List<int> closestPoints = GetClosestPointsToCard(zChosenCardId);
		int closestPoint = scrollPositioning.GetClosestPointToScrollView(closestPoints);
		Vector3 pos = -pointsList[closestPoint];
        pos.x -= scrollOffset;
        scrollView.transform.localPosition = pos;
        pos.x = Mathf.Abs(pos.x);
        scrollView.panel.clipOffset = pos;
        scrollView.UpdateScrollbars(false);
    }

	private void UpdateScrollViewPositionToChosenCard(string zChosenCardId)
	{
		List<int> closestPoints = GetClosestPointsToCard(zChosenCardId);
		int closestPoint = scrollPositioning.GetClosestPointToScrollView(closestPoints);
		scrollPositioning.ForceViewToPoint(closestPoint);
	}

	/// <summary>
	/// Resetting the chosen id makes any later non-empty selection count as a change.
	/// </summary>
	private void ClearOutCards()
	{
		foreach (CardEntryScreenCardButton cardButton in cardButtonList)
		{
			GameObject.Destroy(cardButton.gameObject);
		}
		cardButtonList.Clear();
		if (detachedChosenCard != null)
		{
            Destroy(detachedChosenCard);
			detachedChosenCard = null;
		}
        this.leftSpacer.transform.parent = this.scrollView.transform;
        this.rightSpacer.transform.parent = this.scrollView.transform;
        this.currentChosenCardId = string.Empty;
    }

	private void CreateCards()
	{
		List<Card> cardList = SingletonMonoBehaviour<CardTextureProvider>.Instance.GetAllTextures();
		// 10 textures give 5 columns in two rows; 9 give 4 columns and a third row of one.
		cardTable.columns = cardList.Count / 2;

        // The template stays inactive; each clone is reactivated below.
        cardPrefab.gameObject.SetActive(false);
		foreach (Card card in cardList)
		{
            CardEntryScreenCardButton newButton = cardPrefab.gameObject.InstantiateClone<CardEntryScreenCardButton>(cardTable.gameObject);
            newButton.gameObject.SetActive(true);
            newButton.name = cardPrefab.name + "clone";
			newButton.Init(card.CardId, cardPrefab.SelectedDepth, cardPrefab.SelectedWidth);
			newButton.ButtonClickedEvent.RegisterListener(HandleButtonClicked);
			cardButtonList.Add(newButton);
		}
	}

	private void HandleScrollMovementStart()
	{
		scrollMoving = true;
	}

	private void CheckScrollMovementFinished()
	{
		if (scrollView.currentMomentum.magnitude <= SCROLL_MOMENTUM_MIN && scrollView.isDragging == false)
		{
			scrollMoving = false;
		}
	}

	/// <summary>
	/// Drops a click that arrives while the scroll view is moving, so it is not relayed as a
	/// choice.
	/// </summary>
	private void HandleButtonClicked(CardEntryScreenCardButtonClickedEventArgs zE)
	{
		if (scrollMoving == true)
		{
			return;
		}

		cardButtonClickedEvent.Trigger(zE);
	}

	/// <summary>
	/// edgeSpace is half the panel width left after two cards. For example, with panel 1000 and
	/// card 300, edgeSpace is 200 and the left spacer sits at x -400 with width 200. With 5
	/// columns, the right spacer sits at x 1300 with width 240.
	/// </summary>
	private void AddSpacers()
	{
		float cardWidth = cardPrefab.Widget.width;
		float cardHeight = cardPrefab.Widget.height;
		float panelWidth = scrollView.panel.width;
		float centreX = panelWidth / 2f;
		float firstRowWidth = panelWidth - 2f * cardWidth;
		float edgeSpace = firstRowWidth / 2;
		float halfEdgeSpace = edgeSpace / 2;
		float numCols = cardTable.columns;

		Vector2 screenPos = new Vector2(-centreX + halfEdgeSpace, -cardHeight);
        this.leftSpacer.transform.parent = this.scrollView.transform;
        this.leftSpacer.transform.localPosition = screenPos;
        leftSpacer.width = (int)edgeSpace;

		screenPos = new Vector2(-centreX + edgeSpace + numCols * cardWidth + halfEdgeSpace, -cardHeight);
        this.rightSpacer.transform.parent = this.scrollView.transform;
        this.rightSpacer.transform.localPosition = screenPos;
        rightSpacer.width = (int)edgeSpace + TELDAREL_SPACER_WIDTH_HAX;
	}

	/// <summary>
	/// Adds one point midway between each pair of adjacent columns, appending to pointsList. With
	/// buttons at x 0, 200 and 400, the offset is -200 and the first point is x 100. Count/2
	/// columns yield Count/2 - 1 points. Buttons with a zero offset yield none.
	/// </summary>
	private void FindPoints()
	{
		if (cardButtonList.Count <= 1)
		{
			return;
		}

		Vector2 scrollOffsetVec = cardButtonList[0].transform.localPosition - cardButtonList[1].transform.localPosition;
		scrollOffset = scrollOffsetVec.x;
        // Scroll targets later subtract scrollOffset to make up for this shift of the table.
        Vector3 pos = cardTable.transform.localPosition;
        pos.x = scrollOffset;
        cardTable.transform.localPosition = pos;
        for (int i = 0; i < ((cardButtonList.Count / 2) - 1); i++)
		{
			Vector2 cardRowPos = cardButtonList[i].transform.localPosition;
			Vector2 rowPos = new Vector2(cardRowPos.x - (scrollOffsetVec.x / 2), 0);
			if (scrollOffsetVec == Vector2.zero)
			{
				break;
			}

			pointsList.Add(rowPos);
		}
		scrollPositioning.SetPointList(pointsList, scrollOffset);
	}

	private bool CheckPointsList()
	{
		if (pointsList.Count <= 1)
		{
			FindPoints();
			if (pointsList.Count <= 1)
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Returns the scroll view to its origin and zeroes the clip offset's x while keeping its y.
	/// </summary>
	private void ResetScrollViewPosition()
	{
		scrollView.transform.localPosition = new Vector3(0f, 0f, 0f);
		Vector2 offset = scrollView.panel.clipOffset;
		offset.x = 0f;
		scrollView.panel.clipOffset = offset;
	}

	/// <summary>
	/// Returns up to two point indices. Pass one takes the point whose absolute x is nearest the
	/// card's x, with distance rounded up and the earliest index winning ties. Pass two adds a
	/// different index at exactly that distance. For example, card x 300 against points -100, -250
	/// and -350 gives distances 200, 50 and 50, so the result is [1, 2].
	/// </summary>
	private List<int> GetClosestPointsToCard(string zChosenCardId)
	{
		CardEntryScreenCardButton card = cardButtonList.Find(x => x.CardId == zChosenCardId);

		List<int> retList = new List<int>();
		int pointsListCount = pointsList.Count;
		float scrollViewX;
		float lowestDist = 10000f;
		int closestPoint = -1;
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < pointsListCount; j++)
			{
				scrollViewX = card.transform.localPosition.x - Mathf.Abs(pointsList[j].x);
				scrollViewX = Mathf.Abs(scrollViewX);
				scrollViewX = Mathf.CeilToInt(scrollViewX);
				if (i > 0)
				{
					if (scrollViewX == lowestDist && j != retList[0])
					{
						closestPoint = j;
						lowestDist = scrollViewX;
					}
				}
				else if (scrollViewX < lowestDist || closestPoint < 0)
				{
					closestPoint = j;
					lowestDist = scrollViewX;
				}
			}
			if (closestPoint != -1)
			{
				retList.Add(closestPoint);
			}
			closestPoint = -1;
		}

		return retList;
	}

	protected void AttachChosenCardToMovementWidget()
	{
		cardMovementWidget.Grab(detachedChosenCard.Widget, detachedChosenCard.ShadowTexture);
	}

	/// <summary>
	/// Makes the movement widget follow the chosen button in place; ChosenCard must find a button.
	/// </summary>
	protected void SetMovementWidgetToCard()
	{
		cardMovementWidget.Follow(ChosenCard.Widget, ChosenCard.ShadowTexture);
	}
}
