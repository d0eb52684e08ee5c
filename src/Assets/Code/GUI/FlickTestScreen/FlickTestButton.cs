/*
 * Button tied to one card. Awake hands its CardId to the linked flick view. Pressing or clicking
 * writes that id into the current FlickTestScreenState, so only that card's flick view keeps its
 * touches; this relies on that screen being current.
 */
using UnityEngine;

public class FlickTestButton : GuiSimpleButtonView
{
    [SerializeField]
    private int CardId;

    [SerializeField]
    private GuiFlickFlickTestScreenView flickView;

    protected override void Awake()
    {
        base.Awake();
        flickView.SetCardId(CardId);
    }

    protected override void HandleButtonClicked()
    {
        base.HandleButtonClicked();
        FlickTestScreenState flickTestScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as FlickTestScreenState;
        flickTestScreenState.CurrentCardId = CardId;
    }

    protected override void HandleButtonPressed()
    {
        base.HandleButtonPressed();
        FlickTestScreenState flickTestScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as FlickTestScreenState;
        flickTestScreenState.CurrentCardId = CardId;
    }
}
