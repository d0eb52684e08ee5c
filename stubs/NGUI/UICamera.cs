// Stand-in for NGUI (UICamera): the event cameras, and the input path. The host delivers a user's touch on a game object
// through Press/Drag/Release/Click/Select, which send the NGUI messages (OnPress, OnSelect, OnDragStart, OnDrag, OnDragEnd,
// OnClick) to that object the way NGUI's touch processing does.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos, lastPos, delta, totalDelta;
        public GameObject pressed, dragged;
        public bool dragStarted;
    }

    public class Touch
    {
        public int fingerId;
        public TouchPhase phase;
        public Vector2 position;
        public int tapCount;
    }

    public delegate int GetTouchCountCallback();
    public delegate Touch GetTouchCallback(int zIndex);

    public static readonly List<UICamera> list = new List<UICamera>();
    public static GetTouchCountCallback GetInputTouchCount;
    public static GetTouchCallback GetInputTouch;
    public static MouseOrTouch currentTouch;
    public static int currentTouchID = -100;
    public static Vector2 lastEventPosition;
    public static GameObject hoveredObject;
    public static bool isDragging;

    public float touchDragThreshold = 40f;
    private static GameObject mSelected;
    private static readonly MouseOrTouch mTouch = new MouseOrTouch();

    public Camera cachedCamera => GetComponent<Camera>();

    public static Camera mainCamera
    {
        get
        {
            foreach (UICamera c in list) if (c != null && c.cachedCamera != null) return c.cachedCamera;
            return Camera.main;
        }
    }

    public static UICamera FindCameraForLayer(int zLayer)
    {
        foreach (UICamera c in list)
        {
            Camera cam = c != null ? c.cachedCamera : null;
            if (cam != null && (cam.cullingMask & (1 << zLayer)) != 0) return c;
        }
        return null;
    }

    public static GameObject selectedObject
    {
        get => mSelected;
        set
        {
            if (mSelected == value) return;
            GameObject old = mSelected;
            mSelected = null;
            if (old != null) old.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
            mSelected = value;
            if (value != null) value.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    private void OnDisable() { list.Remove(this); }

    private static float DragThreshold => list.Count > 0 && list[0] != null ? list[0].touchDragThreshold : 40f;

    private static void Begin(Vector2 zPos)
    {
        currentTouch = mTouch;
        currentTouchID = 1;
        mTouch.delta = zPos - mTouch.pos;
        mTouch.lastPos = mTouch.pos;
        mTouch.pos = zPos;
        lastEventPosition = zPos;
    }

    private static void End() { currentTouch = null; currentTouchID = -100; }

    // A finger goes down on zTarget at screen position zPos: it is pressed and becomes the selection.
    public static void Press(GameObject zTarget, Vector2 zPos)
    {
        mTouch.pos = zPos;
        Begin(zPos);
        mTouch.totalDelta = Vector2.zero;
        mTouch.dragStarted = false;
        mTouch.pressed = zTarget;
        mTouch.dragged = null;
        hoveredObject = zTarget;
        if (zTarget != null) zTarget.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        selectedObject = zTarget;
        End();
    }

    // The pressed finger moves to zPos: past the drag threshold the drag starts, then each move is an OnDrag.
    public static void Drag(Vector2 zPos)
    {
        GameObject target = mTouch.pressed;
        if (target == null) return;
        Begin(zPos);
        mTouch.totalDelta += mTouch.delta;
        if (!mTouch.dragStarted && mTouch.totalDelta.magnitude >= DragThreshold)
        {
            mTouch.dragStarted = true;
            mTouch.dragged = target;
            isDragging = true;
            target.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
        }
        if (mTouch.dragStarted) target.SendMessage("OnDrag", mTouch.delta, SendMessageOptions.DontRequireReceiver);
        End();
    }

    // The finger lifts at zPos: OnPress(false), then OnDragEnd after a drag or OnClick otherwise.
    public static void Release(Vector2 zPos)
    {
        GameObject target = mTouch.pressed;
        if (target == null) return;
        Begin(zPos);
        target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        if (mTouch.dragStarted) target.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
        else target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        mTouch.pressed = mTouch.dragged = null;
        mTouch.dragStarted = isDragging = false;
        End();
    }

    public static void Click(GameObject zTarget, Vector2 zPos)
    {
        Press(zTarget, zPos);
        Release(zPos);
    }

    public static void Select(GameObject zTarget) { selectedObject = zTarget; }
}
