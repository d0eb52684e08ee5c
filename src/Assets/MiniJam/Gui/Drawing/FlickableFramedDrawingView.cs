using UnityEngine;

/// <summary>
/// Unchanged from Flickable Drawing View.
/// </summary>
public class FlickableFramedDrawingView : FlickableDrawingView
{ 
    // This just exists to differentiate between controllers instigating the processing methods based on the collider
}
