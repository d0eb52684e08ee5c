/*
 * Serializable holder for a UgcChallengeInfoView, read through Value by the screens.
 */
using System;
using UnityEngine;


[System.Serializable]
public class UgcChallengeInfoViewTabMo : GuiViewTabletMobileReference<UgcChallengeInfoView>
{
}
