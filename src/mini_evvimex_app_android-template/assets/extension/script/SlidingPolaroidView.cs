/*
 * Shows a sliding sequence of preview photos whose image id depends on the chosen intent. Each
 * card is a clone of the hidden rightPreview template and is kept in previewTransitions. A new
 * image is queued as a WAITING card. ContinuePreviewFeed, called repeatedly, advances every card,
 * slides a waiting card in while sending the current IN card out, and destroys cards that reached
 * GONE. SetActive stores the intent and then either shows the current image or hides and destroys
 * all cards.
 */
using System.Collections.Generic;
using UnityEngine;

public class SlidingPolaroidView : MonoBehaviour
{
    [SerializeField] private SlidingPolaroidTransitioningElementView rightPreview;

    private List<SlidingPolaroidTransitioningElementView> previewTransitions = new List<SlidingPolaroidTransitioningElementView>();
    private WrappedEvent onTransitionStarted = new WrappedEvent();

    private eSlidingPolaroidIntent intent;

    /// <summary>
    /// The card that is arriving or fully shown; Find returns the first match, or null when there
    /// is none.
    /// </summary>
    private SlidingPolaroidTransitioningElementView CurrentPreview
    {
        get
        {
            return previewTransitions.Find(p => p.Mode == SlidingPolaroidTransitioningElementView.eMode.COMING_IN || p.Mode == SlidingPolaroidTransitioningElementView.eMode.IN);
        }
    }

    private SlidingPolaroidTransitioningElementView PreviousPreview
    {
        get
        {
            return previewTransitions.Find(p => p.Mode == SlidingPolaroidTransitioningElementView.eMode.GOING_OUT);
        }
    }

    private SlidingPolaroidTransitioningElementView WaitingPreview
    {
        get
        {
            return previewTransitions.Find(p => p.Mode == SlidingPolaroidTransitioningElementView.eMode.WAITING);
        }
    }

    public IListenableEvent OnTransitionStarted
    {
        get{ return onTransitionStarted; }
    }

    private void Start()
    {
        rightPreview.Disable();
    }

    /// <summary>
    /// The intent is stored before showing, because every texture lookup reads it.
    /// </summary>
    public void SetActive(bool zEnabled, eSlidingPolaroidIntent zIntent)
    {
        intent = zIntent;

        if (zEnabled == true)
        {
            ShowPreview();
        }
        else
        {
            HidePreview();
        }
    }

    /// <summary>
    /// An existing card is reused before a new one is created, and its texture is updated to the
    /// current image.
    /// </summary>
    private void ShowPreview()
    {
        if (CurrentPreview != null)
        {
            CurrentPreview.Enable();
            CurrentPreview.SetTexture(RetrieveCurrentPreviewTexture());
        }
        else if (WaitingPreview != null)
        {
            WaitingPreview.Enable();
            WaitingPreview.SetTexture(RetrieveCurrentPreviewTexture());
        }
        else
        {
            CreatePreviewFeed();
        }
    }

    private void HidePreview()
    {
        if (CurrentPreview != null)
        {
            CurrentPreview.Disable();
        }

        ClearPreviewFeeds();
    }

    public void ContinuePreviewFeed()
    {
        // Finished cards are collected and removed after the loop, because a List must not change
        // while it is being enumerated.
        List<SlidingPolaroidTransitioningElementView> removeTransitions = new List<SlidingPolaroidTransitioningElementView>();
        foreach (SlidingPolaroidTransitioningElementView previewImageTexture in previewTransitions)
        {
            previewImageTexture.UpdateTransitions();
            switch (previewImageTexture.Mode)
            {
                case SlidingPolaroidTransitioningElementView.eMode.GONE:
                    removeTransitions.Add(previewImageTexture);
                    break;
                case SlidingPolaroidTransitioningElementView.eMode.WAITING:
                    // With nothing shown, the waiting card slides in at once. If the current card
                    // is still COMING_IN, the waiting card stays queued until a later call finds
                    // the current one IN.
                    if (CurrentPreview == null)
                    {
                        previewImageTexture.SetMode(SlidingPolaroidTransitioningElementView.eMode.COMING_IN);
                    }
                    else if (CurrentPreview.Mode == SlidingPolaroidTransitioningElementView.eMode.IN)
                    {
                        CurrentPreview.SetMode(SlidingPolaroidTransitioningElementView.eMode.GOING_OUT);
                        previewImageTexture.SetMode(SlidingPolaroidTransitioningElementView.eMode.COMING_IN);
                    }
                    break;
            }
        }

        foreach (SlidingPolaroidTransitioningElementView removeImage in removeTransitions)
        {
            previewTransitions.Remove(removeImage);
            removeImage.DestroySelf();
        }


    }

    public void NewPreviewFeed()
    {
        // A card that is already waiting just takes the new texture, so this method adds a card
        // only when none is waiting.
        string newTextureId = RetrieveCurrentPreviewTexture();
        if (WaitingPreview != null)
        {
            WaitingPreview.SetTexture(newTextureId);
            return;
        }
        else if (CurrentPreview != null &&
                 CurrentPreview.Mode == SlidingPolaroidTransitioningElementView.eMode.WAITING)
        {
            CurrentPreview.SetTexture(newTextureId); 
            return;
        }

        // Unlike CreatePreviewFeed, this clones even when the id is empty or its texture is not
        // loaded; the card picks the texture up later in UpdateTransitions.
        SlidingPolaroidTransitioningElementView newTransition = rightPreview.CloneSelf();
        newTransition.gameObject.SetActive(true);
        newTransition.SetTexture(newTextureId);
        previewTransitions.Add(newTransition);
        newTransition.SetMode(SlidingPolaroidTransitioningElementView.eMode.WAITING);

    }

    public void CreatePreviewFeed()
    {
        string currentPhotoText = RetrieveCurrentPreviewTexture();

        // Nothing is queued when there is no image id or when its texture is not loaded yet.
        if (string.IsNullOrEmpty(currentPhotoText))
        {
            return;
        }

        if (!SingletonMonoBehaviour<DebugTextureProvider>.Instance.HasTexture(currentPhotoText))
        {
            return;
        }

        SlidingPolaroidTransitioningElementView newTransition = rightPreview.CloneSelf();
        newTransition.SetTexture(currentPhotoText);
        previewTransitions.Add(newTransition);
        newTransition.SetMode(SlidingPolaroidTransitioningElementView.eMode.WAITING);
    }

    public void ClearPreviewFeeds()
    {
        // Each card releases its texture through DestroySelf before the list is emptied.
        foreach (SlidingPolaroidTransitioningElementView removeImage in previewTransitions)
        {
            removeImage.DestroySelf();
        }

        previewTransitions.Clear();
    }



    private string RetrieveCurrentPreviewTexture()
    {
        // Maps the intent to an image id: the local player's portrait, the drawing background, or
        // the captured photo when the current activity is a photo capture. Any other case returns
        // an empty string.
        PartyGameState partyGameState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState;
        PartyGameState.ePartyGameState gameState = partyGameState.GameState;

        switch (intent)
        {
            case eSlidingPolaroidIntent.PLAYER_PORTRAIT:
                PlayerDetailState playerDetailState = partyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
                return playerDetailState.PlayerPortrait.TextureId;
            case eSlidingPolaroidIntent.DRAWING_BACKGROUND:
                return SingletonMonoBehaviour<StateManager>.Instance.AppState.AppImageContainerState.DrawingBackgroundImage.TextureId;
            case eSlidingPolaroidIntent.CAPTURE_PHOTO:
                CapturePhotoActivityState cameraState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as CapturePhotoActivityState;
                if (cameraState != null)
                {
                    return cameraState.CapturedPhoto.TextureId;
                }
                return string.Empty;
            default:
                return string.Empty;
        }
    }

    private Texture RetrieveCurrentPreviewTextureNotPartyGame()
    {
        return SingletonMonoBehaviour<WebCamDrawingImage>.Instance.GetDrawingImageUnformatted();
    }


}
