/*
 * Abstract typed button for challenge entries; it adds nothing to GuiGenericButtonView.
 */
using UnityEngine;


public abstract class UGCChallengeButton<T> : GuiGenericButtonView<T> where T : GuiUserInputEventArgs
{
}
