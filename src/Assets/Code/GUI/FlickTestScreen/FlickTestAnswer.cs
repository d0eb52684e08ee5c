/*
 * One card slot in the flick test. RefreshView swaps the selected and unselected visuals, moves
 * the card to the selected marker or back to local origin, and sets the child flick view's depth.
 * The parent screen reads IsBeingDragged to choose the selected slot and calls Reset to put the
 * card back.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlickTestAnswer : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> selectedVisuals;

    [SerializeField]
    private List<GameObject> notSelectedVisuals;

    [SerializeField]
    private Transform cardContainer;

    [SerializeField]
    private Transform selectedCardPositionMarker;

    private GuiFlickFlickTestScreenView flickView;

    protected virtual void Awake()
    {
        // Searched among active children only, once in Awake.
        flickView = GetComponentInChildren<GuiFlickFlickTestScreenView>();
    }

    public void RefreshView(bool zIsSelected)
    {
        foreach (GameObject visual in selectedVisuals)
        {
            visual.EnsureActive(zIsSelected);
        }
        foreach (GameObject visual in notSelectedVisuals)
        {
            visual.EnsureActive(!zIsSelected);
        }

        if (zIsSelected)
        {
            // Moves and reanchors touch only when the position differs, so the reanchor happens
            // once per selection, not every frame.
            if (cardContainer.position != selectedCardPositionMarker.position)
            {
                cardContainer.position = selectedCardPositionMarker.position;
                flickView.ForceTouchReanchor();
            }
        }
        else
        {
            cardContainer.localPosition = Vector3.zero;
        }
        flickView.RefreshView(zIsSelected);
    }

    public bool IsBeingDragged => flickView.FlickState == GuiFlickConfirmImageView.eFlickState.BEING_DRAGGED;

    public void Reset()
    {
        flickView.ResetPosition();
    }
}
