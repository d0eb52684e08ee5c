/*
 * Taps whatever widget the UIWidgetTabMo's Value returns, not a fixed widget.
 */
using UnityEngine;

public class TapWidgetTabMoTouchSpoof : TapWidgetTouchSpoof
{
    [SerializeField] 
    private UIWidgetTabMo tabmo;

    protected override UIWidget TargetWidget
    {
        get { return tabmo.Value; }
    }
}
