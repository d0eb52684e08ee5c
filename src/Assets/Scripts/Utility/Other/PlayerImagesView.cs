/*
 * Registers named texture providers with StaticImageObject and debug save actions with
 * StaticCheatObject. Every callback reads game state from the StateManager singleton and textures
 * from DebugTextureProvider. The providers guard each piece of state they need and return null
 * when it is absent, covering the shelved drawing's foreground and background, the local player's
 * portrait, and question resource images 1 to 6. The cheats fetch a question resource image by
 * index and either save it to the camera roll or write its JPEG data to a file.
 */
using UnityEngine;

public class PlayerImagesView : MonoBehaviour
{
	/// <summary>
	/// Registration happens in Unity's Start, so it needs this component to be enabled and to have
	/// started.
	/// </summary>
	void Start()
	{
		// Register this class
		StaticImageObject.RegisterImage("editting foreground", GetEditingForegroundImage);
		StaticImageObject.RegisterImage("editting background", GetEditingBackgroundImage);
		StaticImageObject.RegisterImage("player portrait", GetPlayerPortrait);
		StaticImageObject.RegisterImage("Answer images 1", GetAnswerImagesOne);
		StaticImageObject.RegisterImage("Answer images 2", GetAnswerImagesTwo);
		StaticImageObject.RegisterImage("Answer images 3", GetAnswerImagesThree);
		StaticImageObject.RegisterImage("Answer images 4", GetAnswerImagesFour);
		StaticImageObject.RegisterImage("Answer images 5", GetAnswerImagesFive);
		StaticImageObject.RegisterImage("Answer images 6", GetAnswerImagesSix);

		// Each camera roll cheat pairs its label with an index from 1 to 6. This index matches the
		// answer image number in the label and the int parameter SaveImageToCameraRoll takes.
		StaticCheatObject.RegisterForCheat("Debug/images/camroll answer image 1", SaveImageToCameraRoll, 1);
		StaticCheatObject.RegisterForCheat("Debug/images/camroll answer image 2", SaveImageToCameraRoll, 2);
		StaticCheatObject.RegisterForCheat("Debug/images/camroll answer image 3", SaveImageToCameraRoll, 3);
		StaticCheatObject.RegisterForCheat("Debug/images/camroll answer image 4", SaveImageToCameraRoll, 4);
		StaticCheatObject.RegisterForCheat("Debug/images/camroll answer image 5", SaveImageToCameraRoll, 5);
		StaticCheatObject.RegisterForCheat("Debug/images/camroll answer image 6", SaveImageToCameraRoll, 6);

		// Only answer image 1 has a JPEG save cheat.
		StaticCheatObject.RegisterForCheat("Debug/images_pc/jpeg answer image 1", SaveImageToPCJPG, 1);
	}

	private Texture2D GetEditingForegroundImage(string zString)
	{
		// Both checks must pass before Texture is dereferenced. There has to be a shelved drawing
		// creation, and DebugTextureProvider has to know its foreground texture id.
		if (!UGCState.ShelvedCreations.HasAShelvedDrawingCreation) return null;
		if (!SingletonMonoBehaviour<DebugTextureProvider>.Instance.HasTexture(UGCState.ShelvedCreations.ShelvedDrawingCreation.ForegroundImageState.TextureId)) return null;

		Texture2D texture = UGCState.ShelvedCreations.ShelvedDrawingCreation.ForegroundImageState.Texture.Texture2D;
		return texture;
	}

	private Texture2D GetEditingBackgroundImage(string zString)
	{
		if (!UGCState.ShelvedCreations.HasAShelvedDrawingCreation) return null;
		if (!SingletonMonoBehaviour<DebugTextureProvider>.Instance.HasTexture(UGCState.ShelvedCreations.ShelvedDrawingCreation.BackgroundImageState.TextureId)) return null;

		Texture2D texture = UGCState.ShelvedCreations.ShelvedDrawingCreation.BackgroundImageState.Texture.Texture2D;
		return texture;
	}
	private Texture2D GetPlayerPortrait(string zString)
	{
		// Each link is checked in order because the texture line below dereferences the whole
		// chain: party game, then player details, then local player.
		if (!SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame()) return null;
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState == null) return null;
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer() == null) return null;

		Texture2D texture = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer().PlayerPortrait.Texture.Texture2D;
		return texture;
	}

	/// <summary>
	/// Looks up the singleton on every access, so no reference is cached in this component.
	/// </summary>
	private UGCState UGCState
	{
		get { return SingletonMonoBehaviour<StateManager>.Instance.UGCState; }
	}

	private Texture2D GetAnswerImagesOne(string zString)
	{
		// The index goes straight to GetQuestionResourceImage, and null means there is no resource
		// at that index. The other five providers repeat this pattern with indices 2 to 6.
		QuestionResourcesState.QuestionResourceImage qrimage = SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.GetQuestionResourceImage(1);
		if (qrimage != null)
		{
			return SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(qrimage.imageId).Texture2D;
		}
		return null;
	}

	private Texture2D GetAnswerImagesTwo(string zString)
	{
		QuestionResourcesState.QuestionResourceImage qrimage = SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.GetQuestionResourceImage(2);
		if (qrimage != null)
		{
			return SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(qrimage.imageId).Texture2D;
		}
		return null;
	}

	private Texture2D GetAnswerImagesThree(string zString)
	{
		QuestionResourcesState.QuestionResourceImage qrimage = SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.GetQuestionResourceImage(3);
		if (qrimage != null)
		{
			return SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(qrimage.imageId).Texture2D;
		}
		return null;
	}

	private Texture2D GetAnswerImagesFour(string zString)
	{
		QuestionResourcesState.QuestionResourceImage qrimage = SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.GetQuestionResourceImage(4);
		if (qrimage != null)
		{
			return SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(qrimage.imageId).Texture2D;
		}
		return null;
	}

	private Texture2D GetAnswerImagesFive(string zString)
	{
		QuestionResourcesState.QuestionResourceImage qrimage = SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.GetQuestionResourceImage(5);
		if (qrimage != null)
		{
			return SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(qrimage.imageId).Texture2D;
		}
		return null;
	}

	private Texture2D GetAnswerImagesSix(string zString)
	{
		QuestionResourcesState.QuestionResourceImage qrimage = SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.GetQuestionResourceImage(6);
		if (qrimage != null)
		{
			return SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(qrimage.imageId).Texture2D;
		}
		return null;
	}

	private void SaveImageToCameraRoll(int zResource)
	{
		QuestionResourcesState.QuestionResourceImage qrimage = SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.GetQuestionResourceImage(zResource);
		// With no resource at the index, the cheat does nothing.
		if (qrimage == null)
		{
			return;
		}
		Texture2D image = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(qrimage.imageId).Texture2D;
		CameraRollPlugin.SaveImage(image);
	}

	/// <summary>
	/// The default of 1 matches the single JPEG cheat registered in Start. The texture's JPEGData
	/// bytes are passed to SaveJPGFile along with "_cheatasset".
	/// </summary>
	private void SaveImageToPCJPG(int zResource = 1)
	{
		QuestionResourcesState.QuestionResourceImage qrimage = SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.GetQuestionResourceImage(zResource);
		if (qrimage == null)
		{
			return;
		}

		var textureHolder = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(qrimage.imageId);
		StaticImageObject.SaveJPGFile(textureHolder.JPEGData, "_cheatasset");
	}
}
