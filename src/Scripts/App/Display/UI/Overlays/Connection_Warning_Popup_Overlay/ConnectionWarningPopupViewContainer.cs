/*
 * Fans a warning type out to every listed popup, so each popup whose type matches turns on and the
 * rest turn off. The TabMo class lets the overlay reference either a tablet or a mobile container.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ConnectionWarningPopupViewContainer : MonoBehaviour
{
    #region internal
    [SerializeField]
    private List<ConnectionWarningPopupView> popups;
    #endregion

    #region public
    public void RefreshView(eConnectionWarningPopupType zWarningType)
    {
        foreach (ConnectionWarningPopupView internalView in popups)
        {
            internalView.RefreshView(zWarningType);
        }
    }
    #endregion
}

[Serializable]
public class ConnectionWarningPopupViewContainerTabMo : GuiViewTabletMobileReference<ConnectionWarningPopupViewContainer>
{}
