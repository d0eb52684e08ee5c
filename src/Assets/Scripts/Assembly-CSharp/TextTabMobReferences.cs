/*
 * Supports the intro slides overlay. A helper holds the serialized slides, barriers and text
 * views, initialises all of them in PrepareForDeviceType, and answers index questions for slide
 * navigation. Each slide shifts its parallax widgets in LateUpdate by how far the slide sits from
 * the panel centre on screen. Each text view plays an in or out transition when told to and
 * advances it on RefreshView. Slides and barriers fetch their UIWidget only in Initialise, so
 * before PrepareForDeviceType their sizes cannot be read and parallax does nothing.
 */
using System;
using System.Collections.Generic;

public class IntroSlidesOverlayViewHelper : UnityEngine.MonoBehaviour
{
    // PRAGMA MARK - Internal
    [UnityEngine.SerializeField]
    private List<IntroSlidesOverlayViewSlide> slides;
    [UnityEngine.SerializeField]
    private List<IntroSlidesOverlayViewBarrier> barriers;
    [UnityEngine.SerializeField]
    private List<IntroSlidesOverlayViewTextTabMo> texts;

    // PRAGMA MARK - Public Interface

    public List<IntroSlidesOverlayViewSlide> Slides
    {
        get
        {
            return slides;
        }
    }

    public List<IntroSlidesOverlayViewBarrier> Barriers
    {
        get
        {
            return barriers;
        }
    }

    public List<IntroSlidesOverlayViewTextTabMo> Texts
    {
        get
        {
            return texts;
        }
    }
    
    /// <summary>
    /// Prepares for device type.
    /// </summary>
    public void PrepareForDeviceType()
    {
        // Initialise the slides
        foreach(IntroSlidesOverlayViewSlide slide in Slides)
        {
            slide.Initialise();
        }

        foreach(IntroSlidesOverlayViewBarrier barrier in Barriers)
        {
            barrier.Initialise();
        }

        foreach(IntroSlidesOverlayViewTextTabMo text in texts)
        {
            text.Value.Initialise();
        }
    }

    /// <summary>
    /// Throws ArgumentOutOfRangeException for an index outside the slide list, unlike the text
    /// methods below.
    /// </summary>
    public UnityEngine.Vector3 GetSlidePos(int zIndex)
    {
        return slides[zIndex].transform.localPosition;
    }

    /// <summary>
    /// With 5 slides, indices 0 to 3 may move next; index 4 is the last slide.
    /// </summary>
    public bool CanMoveNext(int zCurrentIndex)
    {
        return zCurrentIndex < (slides.Count - 1);
    }

    public bool CanMovePrevious(int zCurrentIndex)
    {
        return zCurrentIndex > 0;
    }

    public bool ReachedLastSlide(int zCurrentIndex)
    {
        return zCurrentIndex == (slides.Count - 1);
    }

    /// <summary>
    /// Second-to-last index: with 5 slides this is true at 3, one step before ReachedLastSlide.
    /// </summary>
    public bool ReachedLastVisibleSlide(int zCurrentIndex)
    {
        return zCurrentIndex == (slides.Count - 2);
    }

    /// <summary>
    /// Indices out of range, including negative ones, are ignored rather than throwing.
    /// </summary>
    public void MakeTextGoAway(int zTextViewIndex)
    {
        if (zTextViewIndex >= 0 && zTextViewIndex < texts.Count)
        {
            texts[zTextViewIndex].Value.GoAway();
        }
    }
    public void MakeTextComeIn(int zTextViewIndex)
    {
        if (zTextViewIndex >= 0 && zTextViewIndex < texts.Count)
        {
            texts[zTextViewIndex].Value.ComeIn();
        }
    }
}

public class IntroSlidesOverlayViewBarrier : UnityEngine.MonoBehaviour
{
    // PRAGMA MARK - Internal
    [UnityEngine.SerializeField]
    private UIWidget background;

    private UIWidget widget;

    // PRAGMA MARK - Public interface
    public UIWidget Background
    {
        get
        {
            return background;
        }
    }

    /// <summary>
    /// Reads and writes the UIWidget fetched in Initialise; used before Initialise it throws
    /// NullReferenceException.
    /// </summary>
    public int Height
    {
        get
        {
            return widget.height;
        }
        set
        {
            widget.height = value;
        }
    }

    public int Width
    {
        get
        {
            return widget.width;
        }
        set
        {
            widget.width = value;
        }
    }

    public void Initialise()
    {
        widget = GetComponent<UIWidget>();
        gameObject.EnsureActive(true);
    }
}
public class IntroSlidesOverlayViewSlide : UnityEngine.MonoBehaviour
{
    [UnityEngine.SerializeField]
    private float parallaxMultiplier;

    [UnityEngine.SerializeField]
    private List<ParallaxComponent> components;

    [Serializable]
    public class ParallaxComponent
    {
        [UnityEngine.SerializeField]
        private UIWidget widget;
        [UnityEngine.SerializeField]
        private float parallaxAmount;

        private UnityEngine.Vector2 localPosStart;

        public void Start()
        {
            // Only x and y are kept from the Vector3 position.
            localPosStart = widget.transform.localPosition;
        }

        public void UpdateParallax(UnityEngine.Vector2 offset)
        {
            // Assigning a Vector2 to localPosition sets z to 0. Example: start (10, 0), offset
            // (20, 0) and parallaxAmount 0.5 give (20, 0).
            widget.transform.localPosition = localPosStart + offset * parallaxAmount;
        }
    }

    // PRAGMA MARK - Internal
    [UnityEngine.SerializeField]
    private UITexture background;

    private UIWidget widget;

    // PRAGMA MARK - Public interface
    public UITexture Background
    {
        get
        {
            return background;
        }
    }

    public int Height
    {
        get
        {
            return widget.height;
        }
        set
        {
            widget.height = value;
        }
    }

    public int Width
    {
        get
        {
            return widget.width;
        }
        set
        {
            widget.width = value;
        }
    }

    /// <summary>
    /// Null until Initialise has run; LateUpdate uses this to skip parallax.
    /// </summary>
    private UIPanel Panel
    {
        get
        {
            if (widget == null)
            {
                return null;
            }
            return widget.panel;
        }
    }

    private UnityEngine.Vector2 ScreenMiddle
    {
        get
        {
            return new UnityEngine.Vector2(Panel.width / 2.0f, Panel.height / 2.0f);
        }
    }

    /// <summary>
    /// Converts the slide's world position to panel units through the main camera: screen pixels
    /// are normalised by the screen size, then scaled by the panel size. Example: a slide at the
    /// screen centre on a 1024x768 panel gives (512, 384), equal to ScreenMiddle, so the offset is
    /// zero.
    /// </summary>
    private UnityEngine.Vector2 CurrentPos
    {
        get
        {
            UnityEngine.Vector3 worldPos = transform.position;
            UnityEngine.Vector3 screenPos = UnityEngine.Camera.main.WorldToScreenPoint(worldPos);
            screenPos.z = 0;

            float xUnit = screenPos.x / UnityEngine.Screen.width;
            float yUnit = screenPos.y / UnityEngine.Screen.height;

            float xPixels = xUnit * Panel.width;
            float yPixels = yUnit * Panel.height;

            return new UnityEngine.Vector2(xPixels, yPixels);
        }
    }

    public void Initialise()
    {
        widget = GetComponent<UIWidget>();
        gameObject.EnsureActive(true);

        foreach(ParallaxComponent p in components)
        {
            p.Start();
        }
    }

    public void RefreshView()
    {
    }

    public void LateUpdate()
    {
        if (Panel == null)
        {
            return;
        }

        // Example: with a 1024-wide panel and the slide at the screen's right edge, the x offset
        // is 1024 - 512 = 512. A multiplier of 0.1 makes it 51.2 before each component's own
        // amount is applied.
        UnityEngine.Vector2 offset = CurrentPos - ScreenMiddle;
        offset = offset * parallaxMultiplier;
        
        foreach(ParallaxComponent p in components)
        {
            p.UpdateParallax(offset);
        }
    }
}
public class IntroSlidesOverlayViewText : UnityEngine.MonoBehaviour
{
    public enum eState
    {
        NONE,
        IN,
        OUT,
    }

    private eState state;

    [UnityEngine.SerializeField]
    private TransitionController inTrans;

    [UnityEngine.SerializeField]
    private TransitionController outTrans;

    public void Initialise()
    {
        state = eState.NONE;
    }

    public void ComeIn()
    {
        state = eState.IN;
        inTrans.Initialise(false);
    }
    public void GoAway()
    {
        state = eState.OUT;
        outTrans.Initialise(false);
    }

    public void RefreshView()
    {
        switch(state)
        {
            case eState.IN: inTrans.UpdateTransition(true); break;
            case eState.OUT: outTrans.UpdateTransition(true); break;
        }
    }
}

[Serializable]
public class IntroSlidesOverlayViewTextTabMo : GuiViewTabletMobileReference<IntroSlidesOverlayViewText>
{
}
