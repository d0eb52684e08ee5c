/*
 * Forwards a string id to a serialized localised label, which displays the title.
 */
using UnityEngine;

public class NavigationBarOverlayTitleView : MonoBehaviour
{
    [SerializeField]
    private DynamicLocalisedLabel label;

    public void SetText(string zStringId)
    {
        label.SetText(zStringId);
    }
}
