/*
 * Fades the feed frame sprite's colour between fromColour and toColour, but only while the shared
 * game state is one of the drawing-mode states accepted by InDrawingMode. Each RefreshView starts
 * the IN fade when a flash is active, or the OUT fade when the main feed is showing. It then
 * advances a running fade by frame time until the sprite colour equals the target.
 * ActivateTransition sets the endpoints and resets time; colourState holds the last accepted
 * direction and transitionState whether a fade is running.
 */
using UnityEngine;

public class FeedFrameFadeEffect : MonoBehaviour, IActivatable
{
    [SerializeField]
    private UISprite feedFrameSprite;

    [SerializeField]
    private Color fromColour;

    [SerializeField]
    private Color toColour;

    [SerializeField]
    private AnimationCurve animationCurve;

    [SerializeField]
    private float duration = 2f;
    [SerializeField]
    private float reverseDuration = 1f;

    private float t;
    private Color to;
    private Color from;
    private bool isIn;
    private FeedFrameFadeEffect.eTransitionState transitionState;
    private FeedFrameFadeEffect.eColourState colourState = FeedFrameFadeEffect.eColourState.OUT;

    public FeedFrameFadeEffect.eTransitionState TransitionState => this.transitionState;

    public FeedFrameFadeEffect.eColourState ColourState => this.colourState;

    public void BeforeFirstRefresh()
    {
        // Settles at OUT with fromColour painted, so a later OUT request is ignored and only a
        // flash can start a fade.
        this.colourState = FeedFrameFadeEffect.eColourState.OUT;
        this.isIn = this.colourState == FeedFrameFadeEffect.eColourState.IN;
        this.feedFrameSprite.color = this.fromColour;
    }

    public void Deactivate() => this.gameObject.SetActive(false);

    public void Activate() => this.gameObject.SetActive(true);

    public void RefreshView(bool zIsFlashActived, eTakePhotoScreenMainAreaMode? zDisplayMode)
    {
        if (!this.InDrawingMode())
            return;
        // A flash takes priority over the display mode; a null mode never requests OUT.
        if (zIsFlashActived)
            this.ActivateTransition(FeedFrameFadeEffect.eColourState.IN);
        else if (zDisplayMode.GetValueOrDefault() == eTakePhotoScreenMainAreaMode.SHOWING_MAIN_FEED && zDisplayMode.HasValue)
            this.ActivateTransition(FeedFrameFadeEffect.eColourState.OUT);
        // A new fade may already have been armed above when a missing sprite or an idle state
        // stops the method here.
        if (this.feedFrameSprite == null || this.transitionState != FeedFrameFadeEffect.eTransitionState.PLAYING)
            return;
        // A fade ends only when the sprite colour equals the target, which requires the curve to
        // reach 1 once the clamped ratio is 1.
        if (this.feedFrameSprite.color == this.to)
        {
            this.transitionState = FeedFrameFadeEffect.eTransitionState.NOT_PLAYING;
            this.isIn = this.colourState == FeedFrameFadeEffect.eColourState.IN;
        }
        else
        {
            this.t += Time.deltaTime;
            
            // Example: an IN fade with duration 2 is at ratio 0.25 after 0.5 s, while an OUT fade
            // with reverseDuration 1 is at 0.5 after the same time.
            float num = UnityEngine.Mathf.Clamp01(this.t / (this.isIn ? reverseDuration : duration));
            this.feedFrameSprite.color =  UnityEngine.Color.Lerp(this.from, this.to, this.animationCurve.Evaluate(num));
        }
    }

    private void ActivateTransition(FeedFrameFadeEffect.eColourState zNewColourState)
    {
        // A request for the direction already held is ignored, so a flash that stays active does
        // not restart the fade on every refresh.
        if (this.colourState == zNewColourState || zNewColourState == FeedFrameFadeEffect.eColourState.OUT && !this.InDrawingMode())
            return;
        this.colourState = zNewColourState;
        this.transitionState = FeedFrameFadeEffect.eTransitionState.PLAYING;
        this.t = 0.0f;
        // isIn is true here for an OUT fade, which runs from toColour back to fromColour over
        // reverseDuration. An IN fade runs from fromColour to toColour over duration.
        this.isIn = zNewColourState == FeedFrameFadeEffect.eColourState.OUT;
        this.from = this.isIn ? this.toColour : this.fromColour;
        this.to = this.isIn ? this.fromColour : this.toColour;
    }

    private bool InDrawingMode()
    {
        // Game states not listed fall to default and count as not drawing mode.
        switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.GameState)
        {
            case PartyGameState.ePartyGameState.GAME_START_PROFILE_CONFIRMED:
            case PartyGameState.ePartyGameState.QUESTION_CONTINUE:
            case PartyGameState.ePartyGameState.WAIT_BETWEEN_QUESTION:
            case PartyGameState.ePartyGameState.GAME_SHOW_START_BUTTON:
            case PartyGameState.ePartyGameState.GAME_STARTED_WAIT_FOR_PROFILE:
                return false;
            case PartyGameState.ePartyGameState.NONE:
            case PartyGameState.ePartyGameState.GAME_NOT_STARTED:
            case PartyGameState.ePartyGameState.GAME_ENDED:
            case PartyGameState.ePartyGameState.GAME_START_PROFILE_CREATION:
            case PartyGameState.ePartyGameState.DRAWING_TAKE_PHOTO:
                return true;
            default:
                return false;
        }
    }
    public enum eColourState
    {
        IN,
        OUT,
    }
    public enum eTransitionState
    {
        NOT_PLAYING,
        PLAYING,
    }
}
