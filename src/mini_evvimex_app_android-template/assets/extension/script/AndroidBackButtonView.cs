using UnityEngine;

/// <summary>
/// Allows controls under this view to emulate the "back button" when the Android
/// back button is pressed.
/// </summary>
public class AndroidBackButtonView : MonoBehaviour
{
    [SerializeField] private GuiAbstractButtonView button;

    private bool buttonEnabled = true;

    void Start()
    {
        SingletonMonoBehaviour<AndroidBackButtonWorker>.Instance.RegisterButton( this );
    }

    private void Update()
    {
        // Unity reports the Android back key as KeyCode.Escape. Every active instance with
        // buttonEnabled set reacts to the same press on its own.
        if(Input.GetKeyDown( KeyCode.Escape ) && buttonEnabled == true)
        {
            button.ExternalOnClick();
        }
    }

    public void RefreshView( bool zShouldBeEnabled )
    {
        buttonEnabled = zShouldBeEnabled;
    }

    public bool IsInteractive
    {
        get
        {
            // Interactive only when enabled through RefreshView and active in the hierarchy.
            return buttonEnabled && gameObject.activeInHierarchy;
        }
    }
}
