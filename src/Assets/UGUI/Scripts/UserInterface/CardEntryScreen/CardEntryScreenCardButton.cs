/*
 * Card button on the card entry screen that raises a click event carrying its card id and switches
 * between a resting look and a chosen look. SetChosenCard compares the chosen id with its own. The
 * chosen card takes the selected depth and width, swaps its small shadow for the large one, stops
 * taking input and shifts vertically. Every other card returns to its original depth, width and
 * position and becomes interactive. Update moves both shadow transitions each frame towards the
 * intended states set by Activate and Deactivate.
 */
using UnityEngine;

public class CardEntryScreenCardButton : GuiGenericButtonView<CardEntryScreenCardButtonClickedEventArgs>, IActivatable
{
    #region Variables and Properties
    [SerializeField] private UIWidget widget;
    [SerializeField] private string cardId;
    [SerializeField] private float selectedYPosition = 100;
    [SerializeField] private UIWidget cardWidget;
    [SerializeField] private UIWidget largeShadowWidget;
    [SerializeField] private TransitionController largeShadowTransition;
    [SerializeField] private UIWidget smallShadowWidget;
    [SerializeField] private TransitionController smallShadowTransition;
    [SerializeField] private int selectedDepth;
    [SerializeField] private UITexture cardTexture;
    [SerializeField] private int selectedWidth;

    [SerializeField] private GameObject scalingObject;

    /// <summary>
    /// Local y threshold that decides whether a chosen card moves up or down.
    /// </summary>
    private const float CARD_MIDDLE_Y_POS = -340;

    /// <summary>
    /// Depth and width are read from cardWidget in Awake and restored whenever another card is
    /// chosen.
    /// </summary>
    private int originalDepth;
    private int originalWidth;
    private Vector3 originalPosition;

    /// <summary>
    /// Targets that Update passes to the shadow transitions every frame; they change only through
    /// SetShadows.
    /// </summary>
    private bool smallShadowIntendedState = true;
    private bool largeShadowIntendedState = false;

    public string CardId { get { return cardId; } }
    public int SelectedDepth { get { return selectedDepth; } }
    public int SelectedWidth { get { return selectedWidth; } }
    public UIWidget Widget { get { return widget; } }
    public UIWidget ShadowTexture { get { return largeShadowWidget; } }
    public UITexture CardTexture { get { return cardTexture; } }

    public GameObject ScalingObject { get { return scalingObject; } }

    #endregion

    #region Core Lifetime Etc

    protected override void Awake()
    {
        base.Awake();
        originalDepth = cardWidget.depth;
        originalWidth = cardWidget.width;

        largeShadowTransition.Initialise(false);
        smallShadowTransition.Initialise(true);
        Activate();
    }

    private void SetShadows(bool zSmallShadowState, bool zLargeShadowState)
    {
        largeShadowIntendedState = zLargeShadowState;
        smallShadowIntendedState = zSmallShadowState;

        // Only the small shadow's anchors are refreshed here. The transitions pick up the new
        // intended states on the next Update.
        smallShadowWidget.UpdateAnchors();
    }

    #endregion

    #region Methods
    public void SetChosenCard(string zCardChosen)
    {
        int selectedPaperDepth = originalDepth;
        int selectedPaperWidth = originalWidth;

        // The resting position is captured on the first call rather than in Awake, before any
        // selection offset is applied, so later calls restore the card to it.
        if (originalPosition == Vector3.zero)
        {
            originalPosition = transform.localPosition;
        }

        Vector3 selectedPosition = originalPosition;

        if (zCardChosen == cardId)
        {
            selectedPaperDepth = selectedDepth;
            selectedPaperWidth = selectedWidth;

            // Both shadow transitions are initialised to the chosen-card states, matching the
            // intended states that Deactivate sets for Update.
            largeShadowTransition.Initialise(true);
            smallShadowTransition.Initialise(false);

            Deactivate();

            // Cards resting below -340 move up by selectedYPosition and the others move down. With
            // the default of 100, a card at y = -500 goes to -400 and one at -200 goes to -300.
            if (originalPosition.y < CARD_MIDDLE_Y_POS)
            {
                selectedPosition.y += selectedYPosition;
            }
            else
            {
                selectedPosition.y -= selectedYPosition;
            }
        }
        else
        {
            largeShadowTransition.Initialise(false);
            smallShadowTransition.Initialise(true);
            Activate();
        }

        cardWidget.depth = selectedPaperDepth;
        // Both shadows sit one depth below the card so they draw beneath it; a selected depth of
        // 10 puts the shadows at 9.
        largeShadowWidget.depth = selectedPaperDepth - 1;
        smallShadowWidget.depth = selectedPaperDepth - 1;

        cardTexture.width = selectedPaperWidth;
        smallShadowWidget.width = selectedPaperWidth;
        
        transform.localPosition = selectedPosition;
    }

    /// <summary>
    /// Sets the card id, loads its texture from CardTextureProvider, and sets the selected depth
    /// and width. SetChosenCard reads these values, so before Init it uses the serialized ones.
    /// </summary>
    public void Init(string zCardId, int zSelectedDepth, int zSelectedWidth)
    {
        cardId = zCardId;
        cardTexture.mainTexture = CardTextureProvider.Instance.GetTexture(zCardId);
        selectedDepth = zSelectedDepth;
        selectedWidth = zSelectedWidth;
    }

    #endregion

    #region Event handling

    /// <summary>
    /// Overrides the base Update without calling it, so only the two shadow transitions advance
    /// here.
    /// </summary>
    protected override void Update()
    {
        largeShadowTransition.UpdateTransition(largeShadowIntendedState);
        smallShadowTransition.UpdateTransition(smallShadowIntendedState);
    }

    protected override CardEntryScreenCardButtonClickedEventArgs BuildEventArgs()
    {
        return new CardEntryScreenCardButtonClickedEventArgs(CardId);
    }

    public void Activate()
    {
        SetShadows(true, false);
        EnableInteractivity();
    }

    public void Deactivate()
    {
       SetShadows(false, true);
       DisableInteractivity();
    }

    /// <summary>
    /// Empty overrides: nothing runs here when the base class asks for a large or small collider.
    /// </summary>
    protected override void SetLargeCollider()
    {
    }

    protected override void SetSmallCollider()
    {
    }

    #endregion
}
