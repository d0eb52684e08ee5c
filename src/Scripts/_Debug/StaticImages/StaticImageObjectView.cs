/*
 * Holds static layout and swipe settings for an image view, scaled to the screen width, plus
 * helpers that read mouse buttons.
 */
using UnityEngine;

public class StaticImageObjectView : MonoBehaviour
{
    // INITIALISATION
    private static float cheatBoxHeight = 180f;
    private static float cheatBoxWidth = 200f;

    /// <summary>
    /// Base sizes assume a screen 1024 px wide and scale in proportion: at 2048 px wide the box is
    /// 360 high and 400 wide.
    /// </summary>
    private static float ImageBoxHeight
    {
        get
        {
            return cheatBoxHeight * ((float)UnityEngine.Screen.width / 1024f);
        }
    }
    private static float ImageBoxWidth
    {
        get
        {
            return cheatBoxWidth * ((float)UnityEngine.Screen.width / 1024f);
        }
    }

    // Variables

    static float topOffset = 0f;
    /// <summary>
    /// These fields are static, so every instance of the view shares one scroll and swipe state.
    /// </summary>
    static float pos = 0f;

    static float speed = 0f;
    static float upSpeed = -150f;

    static float slowdown = 0.8f;

    static float swipeThreshold = .95f;
    static float swipeMinLength = 30f;

    /// <summary>
    /// Scales the same way: on a screen 512 px wide the minimum swipe is 15.
    /// </summary>
    private static float SwipeMinLength
    {
        get
        {
            return swipeMinLength * (Screen.width / 1024f);
        }
    }

    static bool visible = false;

    //SWIPING INPUT
    static Vector3 swipe = Vector3.zero;

    static Vector3? inputPos = Vector3.zero;

    /// <summary>
    /// Input.GetMouseButton is true on every frame the button is held, not only on the frame it is
    /// pressed.
    /// </summary>
    bool GetLeftClick
    {
        get
        {
            return Input.GetMouseButton(0);
        }
    }
    bool GetRightClick
    {
        get
        {
            return Input.GetMouseButton(1);
        }
    }
    /// <summary>
    /// True only while both buttons are held at the same time.
    /// </summary>
    bool GetLeftAndRightClick
    {
        get
        {
            return Input.GetMouseButton(1) && Input.GetMouseButton(0);
        }
    }
}
