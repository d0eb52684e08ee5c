/*
 * Shows or hides the back button according to the text-entry screen's intent. Intents other than
 * the two handled ones leave it unchanged.
 */
using UnityEngine;

public class TextEntryScreenConfirmationAreaView : MonoBehaviour
{
    [SerializeField] private GameObject backButton;

    public void BeforeFirstRefresh()
    {

    }

    public void Refresh( TextEntryScreenState zScreenState )
    {
        switch ( zScreenState.Intent )
        {
            case eTextEntryScreenIntent.CHALLENGE_QUESTION:
                ShowButtons();
                break;
            case eTextEntryScreenIntent.PARTY_GAME_TEXT_ENTRY:
                HideButtons();
                break;
            case eTextEntryScreenIntent.TEXT_ENTRY_TEST:
            case eTextEntryScreenIntent.NONE:
            default:

                break;
        }

    }

    private void ShowButtons()
    {
        // Checks activeSelf first, so SetActive runs only on a real change.
        if ( !backButton.activeSelf )
        {
            backButton.SetActive( true );
        }

    }

    private void HideButtons()
    {
        if (backButton.activeSelf)
        {
            backButton.SetActive(false);
        }
    }
}
