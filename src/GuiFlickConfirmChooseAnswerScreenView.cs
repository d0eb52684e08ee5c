/*
 * A flickable answer card on the choose-player-answer screen. Each frame it filters touches by the
 * screen's flow state and the chosen answer id before passing them to the base flick handling.
 * While answers are leaving, a card falling back down is moved by its own gravity-like update
 * until it leaves the screen, and is then deactivated. A card that is not the chosen answer is
 * pulled back to its original position or held waiting, so only the chosen answer can be flicked.
 * IsAllowedToTransition reports whether the card is at rest.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvelinPlatformInterface;

public class GuiFlickConfirmChoosePlayerAnswerScreenView : GuiFlickSoundConfirmView
{
    [SerializeField]
    private UIWidget screenWidget;

    private int answerId;

    public void SetAnswerId(int zAnswerId)
    {
        answerId = zAnswerId;
    }

    protected override void HandleLatestTouches(List<GuiAbstractTouchableElementView.ScreenTouch> zLatestTouches)
    {
        // The card only reacts while the current screen is the choose-player-answer screen, and
        // all touches are ignored otherwise.
        if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType != eGuiScreenType.CHOOSE_PLAYER_ANSWER)
            return;

        ChoosePlayerAnswerScreenState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as ChoosePlayerAnswerScreenState;
        if(state.State == ChoosePlayerAnswerScreenState.eScreenFlowState.ANSWERS_LEAVING && FlickState == eFlickState.FALLING_BACK_DOWN)
        {
            // The card keeps falling while visible. Once off screen it deactivates itself and
            // execution continues, but the EDITING check below then returns, because the state is
            // still ANSWERS_LEAVING.
            if(IsOnScreen())
            {
                FallingDownFlickUpdate();
                return;
            }
            else
            {
                gameObject.EnsureActive(false);
            }
        }

        if(state.State != ChoosePlayerAnswerScreenState.eScreenFlowState.EDITING)
            return;

        if(answerId != SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChosenAnswerId)
        {
            // A non-chosen card that is moving, or away from its original spot, is forced to fall
            // back. Its touches are cleared so the base update runs without input. A card at rest
            // is held waiting and skips the base update.
            if(this.FlickState == eFlickState.FALLING_BACK_DOWN || this.FlickState == eFlickState.FLYING_AWAY || (Vector2)this.Target.transform.localPosition != this.OriginalPosition)
            {
                this.FlickState = eFlickState.FALLING_BACK_DOWN;
                zLatestTouches.Clear();
            }
            else
            {
                this.FlickState = eFlickState.WAITING_TO_BE_DRAGGED;
                return;
            }
        }

        base.HandleLatestTouches(zLatestTouches);
    }

    public bool IsAllowedToTransition()
    {
        // Transition is allowed only when the card is at rest or held by a drag. Flying, falling,
        // gone and any unlisted state block it.
        switch(this.FlickState)
        {
            case eFlickState.FLYING_AWAY:
            case eFlickState.FALLING_BACK_DOWN:
            case eFlickState.GONE:
                return false;
            case eFlickState.WAITING_TO_BE_DRAGGED:
            case eFlickState.BEING_DRAGGED:
            case eFlickState.DEACTIVATED:
                return true;
            default:
                break;
        }

        return false;
    }

    private void FallingDownFlickUpdate()
    {
        // Above the off-screen height, upward velocity is zeroed so the card cannot climb further.
        if(Target.transform.localPosition.y > SingletonMonoBehaviour<FlickVariableStorage>.Instance.OffScreenYPos)
        {
            if(CurrentScaledVelocity.y > 0f)
            {
                CurrentScaledVelocity = new Vector2(CurrentScaledVelocity.x, 0f);
            }
        }

        float accelerationAmount = Time.deltaTime * SingletonMonoBehaviour<FlickVariableStorage>.Instance.Acceleration;
        // Horizontal velocity is dropped and Acceleration × deltaTime is added to the vertical
        // velocity each frame.
        CurrentScaledVelocity = new Vector2(0f, CurrentScaledVelocity.y + accelerationAmount);

        // New position in local space
        Vector2 moveAmount = Time.deltaTime * CurrentScaledVelocity;
        Vector2 newPosition = (Vector2)Target.transform.localPosition + moveAmount;

        // When moving down past the original height, the card snaps to that height and goes back
        // to waiting, so it never overshoots its resting place.
        if(moveAmount.y < 0f)
        {
            if(newPosition.y < OriginalPosition.y)
            {
                newPosition.y = OriginalPosition.y;
                FlickState = eFlickState.WAITING_TO_BE_DRAGGED;
            }
        }

        Target.transform.localPosition = newPosition;
    }

    public bool IsOnScreen()
    {
        // These are the target widget's first world corner and the screen widget's second, which
        // in NGUI's corner order are bottom-left and top-left. The card counts as on screen until
        // that corner of the target is above that corner of the screen.
        float worldYTopOfLabel = TargetWidget.worldCorners[0].y;
        float worldYBottomOfScreen = screenWidget.worldCorners[1].y;

        if(worldYTopOfLabel > worldYBottomOfScreen)
            return false;

        return true;

    }
}
