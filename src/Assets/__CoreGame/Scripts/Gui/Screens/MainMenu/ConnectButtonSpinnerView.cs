using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Cycles the colours round a ring of dots while spinning and fades the dots between resetColour
/// and their spin colours when spinning starts or stops. colours must have at least as many entries
/// as dots, because FadeDots reads colours[i] for every dot.
/// </summary>
public class ConnectButtonSpinnerView : MonoBehaviour
{
    [SerializeField]
    private List<UISprite> dots = null;

    [SerializeField]
    private List<Color> colours = null;

    [SerializeField]
    private float fadeDuration = 0.0f;

    [SerializeField]
    private AnimationCurve fadeCurve = null;

    [SerializeField]
    private Color resetColour;

    private float rotateTimer = 0.0f;
    private float fadeTimer = 0.0f;

    [SerializeField]
    private float spinSpeed = 0.075f; //fraction of a second(rotateTimer) for each iteration of the code

    private int currentIndex = 0;

    private const float FADE_TIMER_OFF_OFFSET = 0.5f;

    private bool isShouldSpin = false;

    public void BeforeFirstRefresh()
    {
        Reset();
    }

    public void RefreshView(bool zShouldSpin)
    {
        // A change of spin state restarts the fade, so a fade that was cut short replays from the
        // start in the new direction.
        if(isShouldSpin != zShouldSpin)
        {
            fadeTimer = 0.0f;
        }

        if(zShouldSpin == true)
        {
            if(IsFadingDots() == true)
            {
                FadeDots(true);
            }

            rotateTimer += Time.deltaTime;

            if(rotateTimer > spinSpeed)
            {
                rotateTimer = 0.0f;

                if(currentIndex > dots.Count - 1)
                {
                    currentIndex = 0;
                }

                // While a fade is running, the fade owns the dot colours and the rotation only
                // advances currentIndex.
                if (IsFadingDots() == false)
                {
                    for (int i = 0; i < colours.Count; i++)
                    {
                        int dotIndex = GetDotIndex(i);

                        dots[dotIndex].color = colours[i];
                    }
                }

                ++currentIndex;
            }

            isShouldSpin = true;
        }
        else
        {
            if(IsFadingDots() == true)
            {
                FadeDots(false);
            }

            rotateTimer = 0.0f;
            isShouldSpin = false;
        }
    }

    private int GetDotIndex(int zCount)
    {        
        //SO THAT THE 0 INDEX ALWAYS REFERS TO THE BODY SPRITE -1 UNITY INSPECTOR INDEX
        //THIS IS NEEDED DESPITE THE SPINNER SHAPE NOT REQUIRING IT AS WE WANT A CIRCULAR PATTERN OF INDEXES
        //LIKE WE WOULD IF 0 WAS INDEED THE BODY FOR THE SHAPE  
        if(currentIndex > dots.Count - 1)
        {
            currentIndex = 0;
        }

        // zCount must be below dots.Count, because a negative result is wrapped only once. Example
        // with 8 dots: currentIndex 1 and zCount 3 give -2, which becomes 6.
        int index = currentIndex - zCount; //get the circular direction calculation correct, eg. up and right when right = clockwise

        if(index < 0)
        {
            //ENSURE THAT THE RESULT IS ACCURATE, WHEN INDEX IS BELOW 0
            index = dots.Count + index;
        }
        
        return index;
    }

    private void FadeDots(bool zIsFadeIn)
    {
        if (IsFadingDots() == false)
        {
            return;
        }

        float fadeAlpha = GetFadeTime();

        for (int i = 0; i < dots.Count; i++)
        {
            int dotIndex = GetDotIndex(i);

            Color fromColour = colours[i];
            Color toColour = resetColour;

            if (zIsFadeIn == true)
            {
                fromColour = resetColour;
                toColour = colours[i];
            }

            dots[dotIndex].color = Color.Lerp(fromColour, toColour, fadeAlpha);
        }
    }

    private float GetFadeTime()
    {                   
        fadeTimer += Time.deltaTime;

        float alpha = fadeTimer / fadeDuration;

        float animAlpha = fadeCurve.Evaluate(alpha);

        animAlpha = Mathf.Clamp01(animAlpha);

        return animAlpha;
    }

    private bool IsFadingDots()
    {
        // fadeTimer only advances while fading, so once it passes fadeDuration it stays there
        // until a state change resets it.
        if (fadeTimer > fadeDuration)
        {
            return false;
        }

        return true;
    }

    private void Reset()
    {
        foreach (UISprite dot in dots)
        {
            dot.color = resetColour;
        }

        isShouldSpin = false;
        fadeTimer = fadeDuration + FADE_TIMER_OFF_OFFSET; //this is to ensure that the very first fade check works, otherwise we would always fade in for the very first check ignore if we are on or off
    }
}
