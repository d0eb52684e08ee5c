/*
 * A flickable card with a text input. It can be moved to a high or a low marker height while its
 * text container stays where it is in world space. On refresh, the text container is pushed to a
 * floating or a sitting local depth. The input-field collider is turned off while the keyboard is
 * open. Flick input can be switched on and off through its collider.
 */
using UnityEngine;

public class FlickableTextEntryCardView : FlickableObjectView
{
    [SerializeField]
    private Transform highPositionMarker;

    [SerializeField]
    private Transform lowPositionMarker;

    [SerializeField]
    private Transform textContainer;

    [SerializeField]
    private Collider flickCollider;

    [SerializeField]
    private GuiInputFieldView inputField;

    [SerializeField]
    private Collider inputFieldCollider;

    /// <summary>
    /// The sitting depth defaults to 0, so the text container sits at its parent's local z unless
    /// this is set.
    /// </summary>
    [SerializeField]
    private float textContainerSitZ;

    [SerializeField]
    private float textContainerFloatZ = -10f;

    public void DisableFlickInteraction()
    {
        flickCollider.enabled = false;
    }

    public void EnableFlickInteraction()
    {
        flickCollider.enabled = true;
    }

    public void EnsureInHighPosition()
    {
        SetOwnY(highPositionMarker.position.y);
    }

    public void EnsureInLowPosition()
    {
        SetOwnY(lowPositionMarker.position.y);
    }

    /// <summary>
    /// The base refresh runs first so visuals and the floating object are updated before the text
    /// depth. The floating decision is then recomputed from the same flick state.
    /// </summary>
    public override void RefreshView()
    {
        base.RefreshView();

        bool isFloating = DecideIfObjectShouldBeFloating();

        RefreshTextContainerZ(isFloating);

        // Turning the collider off while the keyboard is open stops touches on the field while it
        // is being edited.
        if (inputField.KeyboardIsOpen())
            inputFieldCollider.enabled = false;
        else
            inputFieldCollider.enabled = true;

    }

    private void RefreshTextContainerZ(bool zIsFloating)
    {
        Vector3 localPos = textContainer.localPosition;
        localPos.z = zIsFloating ? textContainerFloatZ : textContainerSitZ;
        textContainer.localPosition = localPos;
    }

    /// <summary>
    /// The card moves only when the height differs. The text container's world position is saved
    /// and restored around the move, so only the card shifts and the text stays in place.
    /// </summary>
    private void SetOwnY(float zYValue)
    {
        Vector3 ownPos = transform.position;
        if(ownPos.y != zYValue)
        {
            Vector3 savedTextContainerPos = textContainer.position;

            ownPos.y = zYValue;
            transform.position = ownPos;

            textContainer.position = savedTextContainerPos;
        }
    }

}
