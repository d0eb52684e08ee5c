/*
 * Shows a popup message and button label. SetText is called only when a label's current string id
 * differs, so repeated refreshes with the same ids do no relabelling.
 */
using UnityEngine;

public class UnaryPopupView : MonoBehaviour
{
    [SerializeField] private DynamicLocalisedLabel messageLabel;
    [SerializeField] private DynamicLocalisedLabel buttonLabel;

    public void RefreshView(string zMessageStringId, string zButtonStringId)
    {
        if (messageLabel.StringId != zMessageStringId)
        {
            messageLabel.SetText(zMessageStringId);
        }

        if (buttonLabel.StringId != zButtonStringId)
        {
            buttonLabel.SetText(zButtonStringId);
        }
    }
}
