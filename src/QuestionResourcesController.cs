using System.Collections;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;

public class QuestionResourcesController
{
    /// <summary>
    /// Sets the answers images.
    /// </summary>
    public void SetAnswerImages()
    {
        // Show portraits if needed
        switch(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType)
        {
            case RoundTypeEnumUtil.eRoundType.PLAYER_PORTRAIT:
            case RoundTypeEnumUtil.eRoundType.PICTURE_UGC:
            case RoundTypeEnumUtil.eRoundType.TEXT_UGC:
            case RoundTypeEnumUtil.eRoundType.EITHER_UGC:
                SetLocalPlayerPortraitImage();
                SetPlayerNamesToAnswers();
                break;
            default:
                // Nothing to do for other rounds.
                break;
        }

        SortQuestionResourceImages();
    }


    /// <summary>
    /// Sets the text entry answers.
    /// </summary>
    public void SetAnswerTextEntry()
    {
        switch(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType)
        {
            // Show player text entry if needed
            case RoundTypeEnumUtil.eRoundType.TEXT_ENTRY:
                SetCurrentPlayerTextEntry();
                break;
            default:
                break;
        }
    }

    public void ClearAnswerImages()
    {
        bool isPortraitRound = false;

        switch(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType)
        {
            case RoundTypeEnumUtil.eRoundType.PLAYER_PORTRAIT:
                isPortraitRound = true;
                break;
        }

        SingletonMonoBehaviour<StateManager>.Instance.WritableQuestionResourcesState.ClearImages(isPortraitRound);
    }

    public void ClearAnswerTextEntry()
    {
        SingletonMonoBehaviour<StateManager>.Instance.WritableQuestionResourcesState.ClearTextEntries();
    }

    /// <summary>
    /// Sets the would you rather text entry.
    /// </summary>
    /// <param name="zAnswerText">The answer text.</param>
    /// <param name="zAnswerId">The answer text id.</param>
    public void SetWouldYouRatherTextEntry(string zAnswerText, int zAnswerId)
    {
        SetAnswerTextEntry(zAnswerText, zAnswerId, string.Empty);
    }

    /// <summary>
    /// The local player portrait is stored on the answers state with the player's slot id plus one.
    /// </summary>
    private void SetLocalPlayerPortraitImage()
    {
        var localPlayerDetails = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.
                CurrentPlayerDetailsState.GetLocalPlayer();
        var imageId = localPlayerDetails.PlayerPortrait.TextureId;

        // If there is no image for the portrait then it means no player has yet submitted a portrait. Nothing to do.
        if (imageId == null)
        {
            return;
        }

        var answerId = localPlayerDetails.SlotId + 1;

        QuestionResourcesState.QuestionResourceImage questionResourceImage =
                SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.GetQuestionResourceImage(answerId);

        if (questionResourceImage == null)
        {
#if UNITY_EDITOR
            Debug.Log("Editor Not Found - Local Player Portrait - Joined Late?");
#endif
            return;
        }

        var name = questionResourceImage.imageId;

        // Send our new question resource image to the state
        SetQuestionResourceImage(imageId, answerId, name);
    }

    private void SetPlayerNamesToAnswers()
    {
        PlayerDetailsState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState;

        List<PlayerDetailState> states = state.GetPlayerDetailStateCollection();

        for (int i = 0; i < states.Count; ++i)
        {
            PlayerDetailState detailState = states[i];

            QuestionResourcesState.QuestionResourceImage resource = 
                SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.GetQuestionResourceImage(detailState.SlotId +1);

            if(resource == null)
            {
                continue;
            }

            SetQuestionResourceName(resource.id, detailState.Name);
        }
    }

    /// <summary>
    /// Sets the current player's text entry answer.
    /// </summary>
    private void SetCurrentPlayerTextEntry()
    {
        PlayerDetailsState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState;

        List<PlayerDetailState> states = state.GetPlayerDetailStateCollection();

        for (int i = 0; i < states.Count; ++i)
        {
            PlayerDetailState detailState = states[i];

            SetAnswerTextEntry(detailState.AnswerTextEntry,
                detailState.PlayerId, detailState.Name);
        }
    }

    /// <summary>
    /// Sets the question resource image.
    /// If an image with the same id already exists it is replaced.
    /// </summary>
    /// <param name="zImageId"></param>
    /// <param name="zId"></param>
    /// <param name="zName"></param>
    public void SetQuestionResourceImage(string zImageId, int zId, string zName)
    {
        IWritableQuestionResourcesState writableState = SingletonMonoBehaviour<StateManager>.Instance.WritableQuestionResourcesState;

        writableState.SetAnswerImage(zImageId, zId, zName);
    }

    private void SetQuestionResourceName(int zId, string zName)
    {
        IWritableQuestionResourcesState writableState = SingletonMonoBehaviour<StateManager>.Instance.WritableQuestionResourcesState;
        writableState.SetAnswerName(zId, zName);
    }

    private void SortQuestionResourceImages()
    {
        IWritableQuestionResourcesState writableState = SingletonMonoBehaviour<StateManager>.Instance.WritableQuestionResourcesState;

        writableState.SortAnswers();
    }

    private void SetAnswerTextEntry(string zTextEntry, int zId, string zName)
    {
        IWritableQuestionResourcesState writableState = SingletonMonoBehaviour<StateManager>.Instance.WritableQuestionResourcesState;

        writableState.SetAnswerTextEntry(zTextEntry, zId, zName);
    }

    public void SetResourceRequirements(IEnumerable<ResourceRequirement> zRequirements)
    {
        IWritableQuestionResourcesState writableState = SingletonMonoBehaviour<StateManager>.Instance.WritableQuestionResourcesState;

        writableState.SetResourceRequirements(zRequirements);
    }

    private void ClearResourceRequirement(string zGUID)
    {
        IWritableQuestionResourcesState writableState = SingletonMonoBehaviour<StateManager>.Instance.WritableQuestionResourcesState;

        writableState.ClearResourceRequirement(zGUID);
    }
    /// <summary>
    /// Usually used when the portrait image is no longer referenced by anyone on the questionResources state.
    /// </summary>
    public void RemoveSafeToUnloadResources()
    {
        string pTextureId = string.Empty;

        var pLocalPlayerDetails = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
        if (pLocalPlayerDetails != null && pLocalPlayerDetails.PlayerPortrait != null)
        {
            pTextureId = pLocalPlayerDetails.PlayerPortrait.TextureId;
        }

        List<string> guidsToRemove = new List<string>();
        foreach (ResourceRequirement resourceRequirement in SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.ResourceRequirements)
        {
            // We can only remove these that have been tagged as safe.
            if (resourceRequirement.Rqrmnt == ResourceRequirements.Requirement.SafeToUnload)
            {
                if (resourceRequirement.GUID == pTextureId)
                {
                    // Keep the local player's portrait.
                    continue;
                }

                SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(resourceRequirement.GUID, false);

                guidsToRemove.Add(resourceRequirement.GUID);
            }
        }

        // We can't remove whilst enumerating.
        foreach (string requirementGUID in guidsToRemove)
        {
            ClearResourceRequirement(requirementGUID);
        }
    }

    /// <summary>
    /// Returns whether there are any resources still in progress.
    /// May return true if a resource is somehow removed from
    /// the disk or the provider. If that matters then we need to
    /// do another check there.
    /// </summary>
    /// <returns></returns>
    public bool GetHaveAllRequiredResources()
    {
        bool haveResource = true;
        foreach (ResourceRequirement resourceRequirement in SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.ResourceRequirements)
        {
            if ((resourceRequirement.Rqrmnt == ResourceRequirements.Requirement.Required) &&
                !SingletonMonoBehaviour<DebugTextureProvider>.Instance.HasTexture(resourceRequirement.GUID))
            {
                haveResource = false;
            }
        }
        return haveResource;
    }

    /// <summary>
    /// Get the GUIDs of any required (as opposed to optional) resources
    /// that are missing. Normally this should consistently return empty eventually.
    /// </summary>
    /// <returns></returns>
    public List<string> GetMissingResourceGUIDs()
    {
        List<string> missingResources = new List<string>();
        foreach (ResourceRequirement resourceRequirement in SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.ResourceRequirements)
        {
            if ((resourceRequirement.Rqrmnt == ResourceRequirements.Requirement.Required) &&
                !SingletonMonoBehaviour<DebugTextureProvider>.Instance.HasTexture(resourceRequirement.GUID))
            {
                missingResources.Add(resourceRequirement.GUID);
            }
        }
        return missingResources;
    }
}
