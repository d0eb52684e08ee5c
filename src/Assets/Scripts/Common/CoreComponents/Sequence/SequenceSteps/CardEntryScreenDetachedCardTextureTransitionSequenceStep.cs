/*
 * Transition step that chooses its DebugTransition when it begins, taking it from the part of the
 * screen view's DetachedCard that the serialized eCardPart names. It then starts it through
 * TransitionSequenceStep.Begin.
 */
using UnityEngine;

public class CardEntryScreenDetachedCardTextureTransitionSequenceStep : TransitionSequenceStep
{
    [SerializeField]
    private eCardPart part;

    [SerializeField]
    private CardEntryScreenView screenView;

    /// <summary>
    /// The transition is looked up here, not serialized, so it follows whatever DetachedCard is
    /// when the step starts.
    /// </summary>
    public override void Begin()
    {
        switch (part)
        {
            case eCardPart.TEXTURE:
                transition = screenView.DetachedCard.CardTexture.GetComponent<DebugTransition>();
                break;
            case eCardPart.MAIN:
                transition = screenView.DetachedCard.GetComponent<DebugTransition>();
                break;
            // Only the SHADOW branch checks for null; if the view, card or shadow texture is
            // missing, transition keeps its previous value.
            case eCardPart.SHADOW:
                if (screenView != null && screenView.DetachedCard != null)
                {
                    UIWidget shadowTextureObject = screenView.DetachedCard.ShadowTexture;
                    if (shadowTextureObject != null)
                    {
                        transition = shadowTextureObject.GetComponent<DebugTransition>();
                    }
                }
                break;
            case eCardPart.CARD:
                // The compound transition is accepted by the DebugTransition field, so it is
                // driven the same way as a plain one.
                transition = screenView.DetachedCard.ScalingObject.GetComponent<DebugCompoundTransition>();
                break;
            default:
                break;
        }
        // Initialises the chosen transition into its starting state.
        base.Begin();
    }

    public enum eCardPart
    {
        MAIN,
        TEXTURE,
        SHADOW,
        CARD
    }
}
