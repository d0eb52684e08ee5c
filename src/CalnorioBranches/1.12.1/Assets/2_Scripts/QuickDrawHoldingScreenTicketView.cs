/*
 * Ticket widget that shows the given instruction text and makes its label active.
 */
using UnityEngine;

public class QuickDrawHoldingScreenTicketView : MonoBehaviour
{
    [SerializeField]    private UILabelTabMo instructionLabel;

    public void RefreshView(string zInstructionText)
    {
        instructionLabel.Value.text = zInstructionText;
        instructionLabel.Value.gameObject.EnsureActive(true);
    }
}
