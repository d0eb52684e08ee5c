/*
 * Shares a user creation through the native share plugin. A coroutine builds the share content,
 * the first item is handed to the plugin's share dialogue, and the result is reported on
 * SocialShareEvent as SocialShareCompletedEventArgs. The plugin's OnShareCompleted handler is
 * added just before the dialogue opens and removed in HandleSocialShareCompleted, which also
 * raises the event. When no content is built, or the content type has no case, the worker reports
 * ABORT itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SocialShareWorker : MonoBehaviour
{
    #region Event
    protected WrappedEvent<SocialShareEventArgs> socialShareEvent = new WrappedEvent<SocialShareEventArgs>();

    public IListenableEvent<SocialShareEventArgs> SocialShareEvent
    {
        get
        {
            return socialShareEvent;
        }
    }
    #endregion

    #region Public methods
    public void ShareUgcCreation(IShareableUgcCreation zShareableCreation, Rect zPopoverRect)
    {
        // The popover rectangle is passed to the plugin before the content is built and the
        // dialogue is opened.
        SocialSharePlugin.SetPopoverRect(zPopoverRect, false);
        StartCoroutine(ShareUgcCreationAsync(zShareableCreation));
    }
    #endregion

    #region Private methods

    private IEnumerator ShareUgcCreationAsync(IShareableUgcCreation zCreation)
    {
        List<SocialShareContent> contentToShare = new List<SocialShareContent>();

        // Waits until the builder coroutine has filled the list; only its first element is shared.
        yield return StartCoroutine(UgcSocialShareHelper.BuildShareContentForUgcCreationAsync(zCreation, contentToShare));

        if (contentToShare.Count > 0)
        {
            OpenShareDialogue(contentToShare[0]);
        }
        else
        {
            HandleSocialShareCompleted(SocialSharePlugin.eCompletionResult.ABORT);
        }
    }

    private void OpenShareDialogue(SocialShareContent zContentToShare)
    {
        // The handler is attached before the open call, so a completion the plugin reports during
        // or after opening reaches HandleSocialShareCompleted.
        StartListeningForPluginEvents();
        AskPluginToOpenShareDialogue(zContentToShare);
    }

    private void AskPluginToOpenShareDialogue(SocialShareContent zContent)
    {
        switch (zContent.Type)
        {
            case eSocialShareContentType.UGC_CREATION:
                var pUgcCreationContent = zContent as UgcCreationSocialShareContent;

                // This is a localisation key, resolved to display text on the next line.
                string pEmailSubject = "ShareCreation_EmailSubject";
                string pLocalisedEmailSubject = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText(pEmailSubject);

                SocialSharePlugin.OpenShareDialogue(pUgcCreationContent.Image, pUgcCreationContent.CaptionText, pLocalisedEmailSubject);
                break;
            default:
                zContent.Type.LogUnhandledError();
                HandleSocialShareCompleted(SocialSharePlugin.eCompletionResult.ABORT);
                break;
        }
    }

    private void HandleSocialShareCompleted(SocialSharePlugin.eCompletionResult zResult)
    {
        // Unsubscribing first stops later plugin completions from raising the event again. On the
        // ABORT paths no handler was added, and removing a handler that is not attached does
        // nothing for a C# event.
        StopListeningForPluginEvents();
        socialShareEvent.Trigger(new SocialShareCompletedEventArgs(zResult));
    }

    private void StartListeningForPluginEvents()
    {
        SocialSharePlugin.OnShareCompleted += (HandleSocialShareCompleted);
    }

    private void StopListeningForPluginEvents()
    {
        SocialSharePlugin.OnShareCompleted -= (HandleSocialShareCompleted);
    }
    #endregion
}
