/*
 * Quick draw holding screen whose remaining-drawings label starts hidden. After the base refresh
 * it either hides the label when ShowToGo is false, or fills it from the party game's quick draw
 * state along with the ticket description and the drawing texture.
 */
using UnityEngine;

public class QuickDrawHoldingScreenView : GuiTransitioningScreenView<QuickDrawHoldingScreenState>
{
    [SerializeField]
    private DynamicLocalisedLabelTabMo remainingLabel;

    [SerializeField]
    private UITexture quickDrawDrawing;

    [SerializeField]
    private QuickDrawHoldingScreenTicketView ticketView;

    public override eGuiScreenType ScreenType => eGuiScreenType.QUICK_DRAW_HOLDING;

    protected override void Awake()
    {
        base.Awake();
        remainingLabel.Value.gameObject.SetActive(false);
    }

    public override void RefreshView(QuickDrawHoldingScreenState zScreenState)
    {
        base.RefreshView(zScreenState);

        // When ShowToGo is false, the ticket and texture are left as they were.
        if (!zScreenState.ShowToGo)
        {
            remainingLabel.Value.gameObject.EnsureActive(false);
            return;
        }

        remainingLabel.Value.gameObject.EnsureActive(true);
        PartyGameQuickDrawState quickDrawState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.QuickDrawState;
        // The remaining count becomes a string id that the localised label resolves.
        string replacementText = DisplayTextHelper.GetNumDrawingsToGoMessageStringId(quickDrawState.RemainingDrawings);
        remainingLabel.Value.SetText(replacementText);

        ticketView.RefreshView(quickDrawState.Description);

        quickDrawDrawing.mainTexture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(quickDrawState.ImageGUID).Texture2D;
    }
}
