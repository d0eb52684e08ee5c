/*
 * Abstract create-hub button type with a typed event argument; it adds nothing to
 * GuiGenericButtonView.
 */
using UnityEngine;


public abstract class UgcCreateHubScreenButton<T> : GuiGenericButtonView<T> where T : GuiUserInputEventArgs
{
}
