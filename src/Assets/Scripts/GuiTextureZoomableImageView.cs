/*
 * Zooms and pans an image by changing its UITexture's uvRect while leaving the widget in place.
 * Zoom is the default-zoom uv width divided by the current width, multiplied by the requested
 * factor and clamped to [minZoom, maxZoom]. Pan shifts the uvRect centre, clamped so the rect
 * stays inside allowedAreaUVRect. The file also defines the event args that carry a visible uv
 * rect.
 */
using UnityEngine;

public class GuiZoomableImageEventArgs : System.EventArgs
{
    private Rect visibleUVRect;

    public GuiZoomableImageEventArgs( Rect zVisibleUVRect )
    {
        visibleUVRect = zVisibleUVRect;
    }

    public Rect VisibleUVRect
    {
        get
        {
            return visibleUVRect;
        }
    }
}

public class GuiTextureZoomableImageView : GuiZoomableImageView
{
    public GuiTextureZoomableImageView()
    {
    }

    /// <summary>
    /// Example: default-zoom width 1 and current width 0.5 give a zoom of 2.
    /// </summary>
    private float DisplayedZoom
    {
        get
        {
            return UVRectWidthAtDefaultZoom / uiTexture.uvRect.width;
        }
    }

    /// <summary>
    /// Base runs before the new zoom is applied, so it still sees the old uvRect.
    /// </summary>
    protected override void ApplyZoomChange( float zZoomMultiplier )
    {
        base.ApplyZoomChange( zZoomMultiplier );

        // Zoom
        float newZoom = CalculateNewZoom( zZoomMultiplier );
        ApplyZoomToUITexture( newZoom, uiTexture, UVRectWidthAtDefaultZoom );
    }

    private float CalculateNewZoom( float zZoomMultiplier )
    {
        float currentZoom = DisplayedZoom;
        float newZoom = currentZoom * zZoomMultiplier;
        float finalZoom = RestrictZoom( newZoom );
        return finalZoom;
    }

    private float RestrictZoom( float zNewZoom )
    {
        float newZoom = Mathf.Clamp( zNewZoom, minZoom, maxZoom );
        return newZoom;
    }

    protected override void ApplyPanChange( Vector2 zTextureMovement )
    {
        // Move
        Vector2 movement = RestrictMovement( zTextureMovement );
        ApplyMovementToUITexture( movement, uiTexture );

        // Base receives the requested movement, not the clamped one, and runs after the uvRect has
        // moved.
        base.ApplyPanChange( zTextureMovement );
    }

    /// <summary>
    /// Example: allowed x range 0 to 1 with the uvRect spanning 0.2 to 0.7 limits x movement to
    /// [-0.2, 0.3].
    /// </summary>
    private Vector2 RestrictMovement( Vector2 zTextureMovement )
    {
        // Compute lower and upper bounds so we don't move off the allowed area
        Vector2 minMove = allowedAreaUVRect.min - uiTexture.uvRect.min;
        Vector2 maxMove = allowedAreaUVRect.max - uiTexture.uvRect.max;

        // Clamp movement
        zTextureMovement.x = Mathf.Clamp( zTextureMovement.x, minMove.x, maxMove.x );
        zTextureMovement.y = Mathf.Clamp( zTextureMovement.y, minMove.y, maxMove.y );

        // Return clamped movement
        return zTextureMovement;
    }

    /// <summary>
    /// Keeps the aspect ratio by deriving height from the new width; Rect's width and height
    /// setters keep xMin and yMin, so zoom is anchored at the rect's min corner. Example: default
    /// width 1 at zoom 2 gives width 0.5.
    /// </summary>
    private static void ApplyZoomToUITexture( float zZoom, UITexture zUITexture, float zUVRectWidthAtDefaultZoom )
    {
        Rect uvRect = zUITexture.uvRect;
        float aspectRatio = uvRect.width / uvRect.height;

        uvRect.width = zUVRectWidthAtDefaultZoom / zZoom;
        uvRect.height = uvRect.width / aspectRatio;

        zUITexture.uvRect = uvRect;
    }

    private static void ApplyMovementToUITexture( Vector2 zUVMovement, UITexture zUITexture )
    {
        Rect uvRect = zUITexture.uvRect;
        uvRect.center += zUVMovement;

        zUITexture.uvRect = uvRect;
    }
}
