/*
 * Holds one candidate drag: a start widget and a pixel offset, which defaults to (0, 200).
 */
using UnityEngine;

public class MultipleWidgetDrag : MonoBehaviour
{
    [SerializeField]
    public UIWidget start;
    [SerializeField]
    public Vector2 endPosition = new Vector2(0,200f);
}
