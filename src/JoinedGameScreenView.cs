/*
 * Joined game screen whose refresh adds nothing to the base transitioning refresh.
 */
using UnityEngine;

public class JoinedGameScreenView : GuiTransitioningScreenView<JoinedGameScreenState>
{
    public override eGuiScreenType ScreenType => eGuiScreenType.JOINED_GAME;

    public override void RefreshView(JoinedGameScreenState zScreenState)
    {
        base.RefreshView(zScreenState);
    }
}
