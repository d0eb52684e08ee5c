/*
 * Zooms and pans by scaling and moving a UIWidget's transform. Zoom takes the current x scale as
 * the displayed zoom, multiplies and clamps it, and applies it as the widget's scale. Pan converts
 * uv movement into pixels from the inherited uiTexture's uv size, pixel size and current zoom,
 * moves the widget the opposite way, and clamps the result to a box around
 * panningConstraintWidget. Awake records the start position, and Reset, also run on disable,
 * restores scale 1, that position and the GuiBackgroundView singleton's zoom.
 */
using UnityEngine;

public class GuiWidgetZoomableImageView : GuiZoomableImageView
{
    [SerializeField] protected UIWidget uiWidget;
    [SerializeField] private UIWidget panningConstraintWidget;

    /// <summary>
    /// Captured in Awake before any pan, so Reset returns the widget to where it began.
    /// </summary>
    private Vector2 originalPosition;

    public GuiWidgetZoomableImageView()
    {
    }

    public float MaxZoom
    {
        get { return maxZoom; }
    }

    public float MinZoom
    {
        get { return minZoom; }
    }

    /// <summary>
    /// Reads x only; ApplyZoomToUIWidget sets x and y to the same value, and Reset sets 1.
    /// </summary>
    public float DisplayedZoom
    {
        get { return uiWidget.transform.localScale.x; }
    }

    public void Reset()
    {
        uiWidget.transform.localScale = new Vector3( 1f, 1f, 1f );
        uiWidget.transform.localPosition = originalPosition;
        SingletonMonoBehaviour<GuiBackgroundView>.Instance.ResetZoom();
    }

    protected override void Awake()
    {
        base.Awake();
        originalPosition = uiWidget.transform.localPosition;
        SingletonMonoBehaviour<GuiBackgroundView>.Instance.ResetZoom();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        Reset();
    }

    protected override void ApplyZoomChange( float zZoomMultiplier )
    {
        base.ApplyZoomChange( zZoomMultiplier );

        // Zoom
        float newZoom = DisplayedZoom;
        newZoom *= zZoomMultiplier;
        newZoom = Mathf.Clamp( newZoom, minZoom, maxZoom );

        ApplyZoomToUIWidget( newZoom, uiWidget );
    }

    protected override void ApplyPanChange( Vector2 zTextureUVMovement )
    {
        // Example: 0.1 uv across a uvRect 0.5 wide on a 400-pixel texture at zoom 2 gives 0.1 /
        // 0.5 * 400 * 2 = 160 pixels.
        float xInPixels = zTextureUVMovement.x / uiTexture.uvRect.width * uiTexture.width * DisplayedZoom;
        float yInPixels = zTextureUVMovement.y / uiTexture.uvRect.height * uiTexture.height * DisplayedZoom;

        var movementToApply = ConstrainPanning( new Vector2( xInPixels, yInPixels ) );

        // ConstrainPanning returns an absolute target position, and ApplyMovementToUIWidget
        // assigns it directly rather than adding it.
        ApplyMovementToUIWidget( new Vector2( movementToApply.x, movementToApply.y ), uiWidget );

        base.ApplyPanChange( zTextureUVMovement );
    }

    private static void ApplyZoomToUIWidget( float zZoom, UIWidget zWidget )
    {
        UIWidget curWidget = zWidget;
        curWidget.transform.localScale = new Vector2( zZoom, zZoom );
    }

    private static void ApplyMovementToUIWidget( Vector2 zMovement, UIWidget zUIWidget )
    {
        UIWidget curTexWidget = zUIWidget;
        curTexWidget.transform.localPosition = zMovement;
    }

    private Vector2 ConstrainPanning( Vector2 zMovement )
    {
        Vector2 imageCenter = uiWidget.transform.localPosition;

        // Subtracting moves the widget opposite to the uv movement.
        Vector2 targetPosition = imageCenter - zMovement;

        Vector2 constraintCenter = panningConstraintWidget.transform.localPosition;

        // Constrain to borders of reference image
        float constraintX = constraintCenter.x;
        float constraintY = constraintCenter.y;

        // Half the range the centre may travel. Example: a 1000-wide widget at scale 2 inside an
        // 800-wide constraint gives 1000 - 400 = 600, so x is clamped to constraintX ± 600.
        float halfContraintWidgetDimensionsX = uiWidget.width * uiWidget.transform.localScale.x / 2f - panningConstraintWidget.width / 2;
        float halfContraintWidgetDimensionsY = uiWidget.height * uiWidget.transform.localScale.y / 2f - panningConstraintWidget.height / 2;

        {
            float minimumX = constraintX - halfContraintWidgetDimensionsX;
            float maximumX = constraintX + halfContraintWidgetDimensionsX;

            targetPosition.x = Mathf.Clamp( targetPosition.x, minimumX, maximumX );

            float minimumY = constraintY - halfContraintWidgetDimensionsY;
            float maximumY = constraintY + halfContraintWidgetDimensionsY;

            targetPosition.y = Mathf.Clamp( targetPosition.y, minimumY, maximumY );
        }

        return targetPosition;
    }

    private static Vector2 WidgetNguiPosition( Transform zTransform )
    {
        return UnityEngine.Camera.main.WorldToScreenPoint( zTransform.position );
    }
}
