/*
 * Loading screen that only gives its screen type to the base transitioning view.
 */
using UnityEngine;

public class LoadingScreenView : GuiTransitioningScreenView<LoadingScreenState>
{
    public override eGuiScreenType ScreenType => eGuiScreenType.LOADING;
}
