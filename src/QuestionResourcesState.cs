/*
 * Holds the answer images, text entries and resource requirements for the current question as
 * lists keyed by an integer answer id. Writers go through the IWritableQuestionResourcesState
 * methods and readers get read-only views. The set methods replace an entry whose id already
 * matches and otherwise append, so each id appears once per list as long as every write goes
 * through them. Images keep only a texture id and look the texture up in DebugTextureProvider when
 * read. ClearImages releases non-portrait textures from that provider before emptying the list,
 * and SortAnswers puts both answer lists in ascending id order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

/// <summary>
/// Contains the images and text responses for the current question.
/// </summary>
public class QuestionResourcesState : IWritableQuestionResourcesState
{
    public static int CANVAS_OPINION_ANSWER_INDEX = 1;

    public enum eQuestionResourceType
    {
        IMAGE = 0,
        TEXT_ENTRY,
    }

    public abstract class QuestionResource
    {
        public eQuestionResourceType type;
        public int id;
        public string name;
    }

    /// <summary>
    /// Holds the images data, but not the images themselves.
    /// </summary>
    public class QuestionResourceImage : QuestionResource
    {
        /// <summary>
        /// Each read looks the texture up in the provider by imageId, so the result follows the
        /// provider's current contents instead of a reference kept on this object.
        /// </summary>
        public TextureHolder Image
        {
            get
            {
                return SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(imageId);
            }
        }
        public string imageId;

        public QuestionResourceImage()
        {
            type = eQuestionResourceType.IMAGE;
        }
    }

    /// <summary>
    /// Holds the text entry.
    /// </summary>
    public class QuestionResourceTextEntry : QuestionResource
    {
        public string textEntry;

        public QuestionResourceTextEntry()
        {
            type = eQuestionResourceType.TEXT_ENTRY;
        }
    }

    /// <summary>
    /// QuestionResourcesController stores player entries here under SlotId + 1, so slot 0 maps to
    /// answer id 1.
    /// </summary>
    private List<QuestionResourceImage> answerImages = new List<QuestionResourceImage>();
    private List<QuestionResourceTextEntry> answerTextEntries = new List<QuestionResourceTextEntry>();
    private List<ResourceRequirement> resourceRequirements = new List<ResourceRequirement>();

    public ReadOnlyCollection<QuestionResourceImage> AnswerImages
    {
        get
        {
            // AsReadOnly wraps the live list, so callers cannot add or remove items but still see
            // later changes made through this class.
            return answerImages.AsReadOnly();
        }
    }
    public ReadOnlyCollection<QuestionResourceTextEntry> AnswerTextEntries
    {
        get
        {
            return answerTextEntries.AsReadOnly();
        }
    }

    public ReadOnlyCollection<ResourceRequirement> ResourceRequirements
    {
        get
        {
            return resourceRequirements.AsReadOnly();
        }
    }

    /// <summary>
    /// Linear scan that returns the first image with a matching id, or null when none matches.
    /// </summary>
    public QuestionResourceImage GetQuestionResourceImage(int zAnswerId)
    {
        foreach (QuestionResourceImage image in answerImages)
        {
            if (image.id == zAnswerId)
            {
                return image;
            }
        }

        return null;
    }

    public QuestionResourceTextEntry GetQuestionResourceTextEntry(int zAnswerId)
    {
        foreach (QuestionResourceTextEntry answer in answerTextEntries)
        {
            if (answer.id == zAnswerId)
            {
                return answer;
            }
        }

        return null;
    }

    public bool HasQuestionResourceImage(int zAnswerId)
    {
		foreach (QuestionResourceImage importedImage in answerImages)
		{
			if (importedImage.id == zAnswerId)
			{
                return true;
			}
		}

        return false;
    }

    /// <summary>
    /// If we receive multiple answers with the same id remove the old and replace with the new.
    /// </summary>
    /// <param name="zImageId"></param>
    /// <param name="zId"></param>
    /// <param name="zName"></param>
    public void SetAnswerImage(string zImageId, int zId, string zName)
    {
        // A fresh object is built on every call, so replacing an entry drops anything set on the
        // old one, such as a name written by SetAnswerName.
        var image = new QuestionResourceImage();
        image.id = zId;
        image.name = zName;
        image.imageId = zImageId;

        // Becomes true when an existing entry with the same id was overwritten in place, which
        // keeps its position in the list.
        bool newImage = false;

        for (int i = 0; i < answerImages.Count; ++i)
        {
            if (answerImages[i].id == zId)
            {
                answerImages[i] = image;
                newImage = true;
                break;
            }
        }

        if (!newImage)
        {
            answerImages.Add(image);
        }
    }

    /// <summary>
    /// Updates in place and adds nothing when the id is absent, so it only has an effect after
    /// SetAnswerImage has stored that id.
    /// </summary>
    public void SetAnswerName(int zId, string zName)
    {
        for (int i = 0; i < answerImages.Count; ++i)
        {
            if (answerImages[i].id == zId)
            {
                answerImages[i].name = zName;
            }
        }
    }

    public void SetAnswerTextEntry(string zTextEntry, int zId, string zName)
    {
        var answer = new QuestionResourceTextEntry();
        answer.id = zId;
        answer.name = zName;
        answer.textEntry = zTextEntry;

        // IndexOf finds the very instance returned by the lookup, because
        // QuestionResourceTextEntry keeps the default reference equality.
        var existingAnswer = GetQuestionResourceTextEntry(zId);

        if (existingAnswer != null)
        {
            answerTextEntries[answerTextEntries.IndexOf(existingAnswer)] = answer;
        }
        else
        {
            answerTextEntries.Add(answer);
        }
    }

    /// <summary>
    /// Clears the images.
    /// If zIsPortraitRound = true no textures are removed from the provider.
    /// </summary>
    /// <param name="zIsPortraitRound">If set to <c>true</c> [z is portrait round].</param>
    public void ClearImages(bool zIsPortraitRound)
    {
        // Make sure we de-reference from the provider.
        if (!zIsPortraitRound)
        {
            // Outside portrait rounds, every image whose texture is not a current player's
            // portrait is removed from the provider; in portrait rounds the provider is not
            // touched at all.
            foreach (QuestionResourceImage answerImage in answerImages)
            {
                // Need to make sure we don't remove portraits at this point.
                if (IsPlayerPortrait(answerImage.imageId))
                {
                    continue;
                }
                SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(answerImage.imageId, true);
            }
        }
        // The list is emptied in both cases, including the portrait-round case where no textures
        // were released.
        answerImages.Clear();
    }
    public void SortAnswers()
    {
        answerImages.Sort(StaticSort);
        answerTextEntries.Sort(StaticSort);
    }
    public void ClearTextEntries()
    {
        answerTextEntries.Clear();
    }

    private static int StaticSort(QuestionResource a, QuestionResource b)
    {
        // A negative result puts a first, so ids 3 and 1 give 2 and 1 sorts ahead of 3.
        return a.id - b.id;
    }

    //== IWritableQuestionResourcesState ==//
    public void SetResourceRequirements(IEnumerable<ResourceRequirement> zRequirements)
    {
        // Copies the sequence into a new list, so it fully replaces the previous requirements.
        resourceRequirements = new List<ResourceRequirement>(zRequirements);
    }

    public void ClearResourceRequirement(string zGUID)
    {
        // The index only advances when nothing is removed, because RemoveAt shifts the next item
        // into slot i. Removing A from [A, A, B] leaves i at 0 twice and then keeps B.
        int i = 0;
        while (i < resourceRequirements.Count)
        {
            if (resourceRequirements[i].GUID == zGUID)
            {
                resourceRequirements.RemoveAt(i);
            }
            else
            {
                ++i;
            }
        }
    }

    private bool IsPlayerPortrait(string zImageId)
    {
        bool pIsPortrait = false;
        List<PlayerDetailState> playerDetails = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetPlayerDetailStateCollection();

        // The loop carries on after a match, and the result is true if any player's portrait
        // texture id equals zImageId.
        foreach (PlayerDetailState playerDetail in playerDetails)
        {
            if (playerDetail.PlayerPortrait.TextureId == zImageId)
            {
                pIsPortrait = true;
            }
        }

        return pIsPortrait;
    }
}
