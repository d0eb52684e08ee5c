/*
 * Fades the can-connect visuals out while the console connectivity state is searching, trying to
 * connect or has a connection, and fades them back in otherwise. Each flip between those two cases
 * restarts the fade timer. While the visuals are faded out, button interaction is blocked.
 */
using UnityEngine;

public class ConsoleConnectButtonView : GuiSimpleButtonView
{
    [SerializeField]
    private UIWidget canConnectVisuals = null;

    [SerializeField]
    private float fadeDuration = 0.0f;

    [SerializeField]
    private AnimationCurve fadeCurve = null;

    /// <summary>
    /// Reset to zero whenever isCurrentlySearching flips; once it passes fadeDuration the fade
    /// stops and the last alpha stays.
    /// </summary>
    private float fadeTimer = 0.0f;

    private bool isCurrentlySearching = false;

    public void BeforeFirstRefresh()
    { }

    public void RefreshView()
    {
        DebugConsoleConnectivityState state = SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState;

        bool isSearchingOrTryingToConnect = state.IsSearchingOrTryingToConnect();
        bool hasConnection = state.HasConnection();

        if (isSearchingOrTryingToConnect == true || hasConnection == true)
        {
            if (isCurrentlySearching == false)
            {
                fadeTimer = 0.0f;
            }

            FadeCanConnectVisuals(false);

            isCurrentlySearching = true;
        }
        else //not searching
        {
            if (isCurrentlySearching == true)
            {
                fadeTimer = 0.0f;
            }

            FadeCanConnectVisuals(true);

            isCurrentlySearching = false;
        }
    }

    private void FadeCanConnectVisuals(bool zFadeIn)
    {
        // A finished fade returns early, so refreshes after the fade leave the alpha alone.
        if (fadeTimer > fadeDuration)
        {
            return;
        }

        float startingAlpha = 1.0f;
        float toAlpha = 0.0f;

        if (zFadeIn == true)
        {
            startingAlpha = 0.0f;
            toAlpha = 1.0f;
        }

        fadeTimer += Time.deltaTime;

        // Example: fadeDuration 0.5 and fadeTimer 0.25 give 0.5, which is shaped by the curve and
        // clamped to 0..1 before the lerp.
        float alpha = fadeTimer / fadeDuration;

        float animAlpha = fadeCurve.Evaluate(alpha);

        animAlpha = Mathf.Clamp01(animAlpha);

        canConnectVisuals.alpha = Mathf.Lerp(startingAlpha, toAlpha, animAlpha);
    }

    public override bool IsInteractionAllowed
    { 
        get
        {
            // Interaction is allowed only when the base allows it and there is no search, attempt
            // or connection.
            return base.IsInteractionAllowed && isCurrentlySearching == false;
        }
    }
}
