/*
 * One popup variant, active only while the requested warning type equals the popup type set on it
 * in the inspector.
 */
using UnityEngine;

public class ConnectionWarningPopupView : MonoBehaviour
{
    #region internal
    [SerializeField]
    private eConnectionWarningPopupType popupType;
    #endregion

    #region properties
    public eConnectionWarningPopupType PopupType { get { return popupType; } }
    #endregion

    #region public
    public void RefreshView(eConnectionWarningPopupType zCurrentPopupType)
    {
        gameObject.EnsureActive(zCurrentPopupType == popupType);
    }
    #endregion
}
