/*
 * Shows the quick-draw screen state's description in a label, writing the text only when it
 * differs from what the label already shows.
 */
using UnityEngine;

public class QuickDrawInfoView : MonoBehaviour
{
    [SerializeField] private UILabelTabMo quickDrawDetails;

    public void BeforeFirstRefresh()
    {
    }

    public void RefreshView(QuickDrawPhotoScreenState zScreenState)
    {
        string quickDrawMessage = zScreenState.Description; 
        
        if (quickDrawDetails.Value.text != quickDrawMessage)
        {
            quickDrawDetails.Value.text = quickDrawMessage;
        }
    }
}
