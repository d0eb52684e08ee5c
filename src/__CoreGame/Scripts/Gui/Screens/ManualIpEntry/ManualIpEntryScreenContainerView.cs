/*
 * Sorts the screen state's IP text into empty, valid or not valid. The invalid feed shows only for
 * non-empty invalid text, the text is written back into the input field, and the confirmation area
 * shows only for a valid address. Empty text therefore shows neither the feed nor the confirmation
 * area.
 */
using UnityEngine;

public class ManualIpEntryScreenContainerView : MonoBehaviour
{
    [SerializeField]
    private GuiInputFieldView ipInputField = null;

    [SerializeField]
    private GameObject invalidIpFeed = null;

    [SerializeField]
    private SlidingPanelView confirmationArea = null;

    public SlidingPanelView ConfirmationArea
    { get { return confirmationArea; } }

    public void RefreshView(ManualIpEntryScreenState zScreenState)
    {
        string ip = zScreenState.Ip;

        eIPValidity valid = eIPValidity.NOT_VALID;

        if (string.IsNullOrEmpty(ip) == true)
        {
            // Null becomes an empty string, so the input field is never given null.
            ip = string.Empty;
            valid = eIPValidity.EMPTY;
        }
        else //CHECK IS VALID XX.XX.XX.XXX
        {
            bool isValid = IPUtil.IsIPAddressValid(ip);

            // Anything the validator rejects stays NOT_VALID, the starting value.
            if (isValid == true)
            {
                valid = eIPValidity.VALID;
            }
        }

        bool showInvalidFeed = valid == eIPValidity.NOT_VALID;
        bool showConfirmArea = valid == eIPValidity.VALID;
        
        invalidIpFeed.EnsureActive(showInvalidFeed);

        ipInputField.value = ip;

        confirmationArea.RefreshView(showConfirmArea, false);
    }

    private enum eIPValidity
    {
        VALID,
        NOT_VALID,
        EMPTY
    }
}
