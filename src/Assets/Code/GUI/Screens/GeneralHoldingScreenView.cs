/*
 * Holding screen that can show a custom message. A null or empty Message hides the message
 * container. Otherwise MessageIsStringId picks the localised label, which gets the text as a
 * string id, or the plain label, which shows it as is, and the other label is deactivated.
 */
using UnityEngine;

public class GeneralHoldingScreenView : GuiTransitioningScreenView<GeneralHoldingScreenState>
{
    [SerializeField]
    private GameObject customMessageContainer;

    [SerializeField]
    private UILabelTabMo customMessageLabel;

    [SerializeField]
    private DynamicLocalisedLabelTabMo localisedCustomMessageLabel;

    public override eGuiScreenType ScreenType => eGuiScreenType.GENERAL_HOLDING;

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();
    }

    public override void RefreshView(GeneralHoldingScreenState zScreenState)
    {
        string customMessageText = zScreenState.Message;
        bool isCustomMessage = !string.IsNullOrEmpty(customMessageText);
        customMessageContainer.EnsureActive(isCustomMessage);

        // With no message, neither label is touched; they keep their last state inside the hidden
        // container.
        if (isCustomMessage)
        {
            if (zScreenState.MessageIsStringId)
            {
                localisedCustomMessageLabel.Value.gameObject.EnsureActive(true);
                customMessageLabel.Value.gameObject.EnsureActive(false);
                localisedCustomMessageLabel.Value.SetText(customMessageText);
            }
            else
            {
                customMessageLabel.Value.gameObject.EnsureActive(true);
                localisedCustomMessageLabel.Value.gameObject.EnsureActive(false);
                customMessageLabel.Value.text = customMessageText;
            }
        }

        base.RefreshView(zScreenState);
    }
}
