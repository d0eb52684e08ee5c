/*
 * Serializable reference whose Value yields the portrait photo bottom panel view.
 */
using System;

[Serializable]
public class ProfilePortraitPhotoBottomPanelAreaViewTabMo : GuiViewTabletMobileReference<ProfilePortraitPhotoBottomPanelAreaView>
{
    
}
