/*
 * Pans the drawing canvas by the movement between inputs, clamped so a zoomed canvas stays within
 * limits around its recorded unzoomed position. The first input records that position per canvas
 * only while the canvas is unzoomed (x scale at most 1); later inputs move the canvas.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanningUtil : SingletonMonoBehaviour<PanningUtil>
{
    private Vector2 lastPosition;
    private readonly Dictionary<UITexture, Vector3> unpannedPositions = new Dictionary<UITexture, Vector3>();

    public void HandleFirstStrokePanningInput(Vector2 zPos)
    {
        lastPosition = zPos;
        UITexture canvas = SingletonMonoBehaviour<DrawingUtil>.Instance.Canvas;
        if (canvas != null && canvas.transform.localScale.x <= 1f)
        {
            unpannedPositions[canvas] = canvas.transform.localPosition;
        }
    }

    public void HandleContinuedStrokePanningInput(Vector2 zPos)
    {
        Vector2 movement = zPos - lastPosition;
        lastPosition = zPos;

        UITexture canvas = SingletonMonoBehaviour<DrawingUtil>.Instance.Canvas;
        if (canvas == null)
        {
            return;
        }

        Transform canvasTransform = canvas.transform;
        Vector3 origin;
        // A canvas first seen already zoomed uses its current position as its origin.
        if (!unpannedPositions.TryGetValue(canvas, out origin))
        {
            origin = canvasTransform.localPosition;
            unpannedPositions[canvas] = origin;
        }

        // the zoomed canvas may move only as far as it still covers its unzoomed area
        float zoom = canvasTransform.localScale.x;
        // Example: width 400 at zoom 1.5 allows 100 each side; zoom 1 or less allows no movement.
        float limitX = Mathf.Max(0f, canvas.width * (zoom - 1f) / 2f);
        float limitY = Mathf.Max(0f, canvas.height * (zoom - 1f) / 2f);
        Vector3 position = canvasTransform.localPosition;
        position.x = Mathf.Clamp(position.x + movement.x, origin.x - limitX, origin.x + limitX);
        position.y = Mathf.Clamp(position.y + movement.y, origin.y - limitY, origin.y + limitY);
        canvasTransform.localPosition = position;
    }
}
