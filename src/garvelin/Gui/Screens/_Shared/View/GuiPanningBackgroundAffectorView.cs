/*
 * Pans the shared background by the same screen offset this view moves, whenever the watched
 * widget's local position changes. Cache records the widget's position and this view's screen
 * point. Each refresh that detects movement sends the screen-space difference to the background
 * and updates both cached values.
 */
using UnityEngine;

public class GuiPanningBackgroundAffectorView : MonoBehaviour
{
	[SerializeField]
	private UIWidget target;

	private Vector2 targetPos;

	private Vector2 widgetPixelPos;

	public virtual void BeforeFirstRefresh()
	{
		Cache();
	}

	public void Cache()
	{
		targetPos = target.transform.localPosition;
		widgetPixelPos = WidgetNguiPosition(base.transform);
	}

	public void RefreshView()
	{
		// Only x and y are compared, so a change in z alone does not pan.
		if (targetPos != (Vector2)target.transform.localPosition)
		{
			HandlePan();
		}
	}

	private void HandlePan()
	{
		PanBackground();
		targetPos = target.transform.localPosition;
	}

	private void PanBackground()
	{
		Vector2 vector = WidgetNguiPosition(base.transform);
		// For example, a view that moves from screen point 100,200 to 130,200 pans the background
		// by 30,0.
		Vector2 zOffset = vector - widgetPixelPos;
		widgetPixelPos = vector;
		SingletonMonoBehaviour<GuiBackgroundView>.Instance.MoveBackgroundRect(zOffset);
	}

	protected static Vector2 WidgetNguiPosition(Transform zTransform)
	{
		return Camera.main.WorldToScreenPoint(zTransform.position);
	}
}
