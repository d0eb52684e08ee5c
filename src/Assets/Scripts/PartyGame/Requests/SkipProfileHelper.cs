/*
 * Fills in the local player's profile with generated values: a name, a PSN name and a card, a
 * portrait when none is recorded, and an attached UGC creation. Each public method reads its
 * settings from the StateManager singleton's app state. It makes its changes through the supplied
 * controllers and the debug texture provider. For UGC, a random existing completed creation that
 * matches the chosen type and scenario is reused; a new one is built only when none matches.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Valteren.Extensions;
using UnityEngine;

public static class SkipProfileHelper
{
	public static void SetupSkipProfile(IRequestProcessorControllerProvider zSystemInterface)
	{
			// player settings
		zSystemInterface.PartyGameController.SetLocalPlayerName("PLAYER_" + SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerId);
		// The PSN name is read back from state after SetLocalPlayerName, so the suffix goes on
		// whatever name the state holds at that point.
		zSystemInterface.PartyGameController.SetPlayerPsnName(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerId, SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerName + "_PSN");
		// Always uses the card at index 0.
		zSystemInterface.PartyGameController.SetLocalPlayerCardId(SingletonMonoBehaviour<CardTextureProvider>.Instance.GetCardFromIndex(0).CardId);
	}	
	
		
	public static void SetupSkipProfilePortrait(IRequestProcessorControllerProvider zSystemInterface)
	{
		PlayerDetailState localPlayerDetails = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
		string trophyFilename = string.Empty;
		if (localPlayerDetails != null)
		{
			trophyFilename = localPlayerDetails.PlayerPortrait.TextureId;
		}
		
		// True when a local player exists and its portrait has a non-null, non-empty texture id. A
		// new portrait is generated and sent only when this is false.
		bool wipedData = (trophyFilename != null && trophyFilename != string.Empty);
		if (!wipedData)
		{
			Texture2D selfie = GetSelfie();
			// Storing the selfie first yields the GUID that the next three calls share.
			string textureGuid = SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreBitmapTexture(selfie, false);
			zSystemInterface.PartyGameController.SetLocalPortraitGUID( textureGuid );
			zSystemInterface.ConsoleConnectivityWorker.SendImageResource( ClientImageResourceContentTransferMessage.ImageType.PlayerPortrait, textureGuid );
			// Any camera effect other than NONE counts as active FX.
			bool fxActive = (SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.CurrentCameraEffect != eCameraEffect.NONE);
			zSystemInterface.ConsoleConnectivityWorker.SendTrophyPhotoFXInfoMessage(textureGuid, fxActive);

		}
	}	
	
	
	private static Texture2D GetSelfie()
	{
		int selfieIndex = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.SkipProfileSelfieIndex;
		Texture2D selfie = null;
		
		Log("Get Selfie --- " + selfieIndex);
		
		// 99 is tested before the non-negative branch, so it gives a random selfie. For example, 3
		// gives GetSelfie(3), and -1 falls through to a generated texture.
		if (selfieIndex == 99)
		{
			selfie = SkipProfileSelfiesHolder.GetRandomSelfie();	
		}
		else if (selfieIndex >= 0)
		{
			selfie = SkipProfileSelfiesHolder.GetSelfie(selfieIndex);		
		}
		else
		{
			// A negative index gets a new 10x10 texture filled from two random colours.
			selfie = TextureHelper.CreateTexture2DWithDefaultSettings(10, 10, TextureFormat.ARGB32, true);
			selfie.FillWithColors(ColorUtil.RandomColor(), ColorUtil.RandomColor());
		}		
		
		return selfie;		
	}
	
		
	public static void SetupSkipProfileUgc(IRequestProcessorControllerProvider zSystemInterface)
	{
		eUgcChallengeType type = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.SkipProfileUgcType;		
		Scenario.eScenarioType scenario = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.SkipProfileUgcScenario;
		
		Log( "Process choose ugc for skipping profile - " + type + " in " + scenario);
		
		// If either setting is NONE, no UGC is attached.
		if (type == eUgcChallengeType.NONE || scenario == Scenario.eScenarioType.NONE)
		{
			Log( "Type is none - so we're out, or scenario is none");
			return;
		}	
		
		if (type == eUgcChallengeType.DEBUG_EITHER)
		{
			// DEBUG_EITHER is replaced by a random type; these values are passed as invalidTypes
			// to RandomEnumExclusive.
			eUgcChallengeType[] invalidTypes = new eUgcChallengeType[]
			{eUgcChallengeType.NONE, eUgcChallengeType.DEBUG_EITHER};
			
			type = ListUtil.RandomEnumExclusive<eUgcChallengeType>(invalidTypes);
			Log( "random ugc type choice: " + type);
		}
		
		
		
		if (scenario == Scenario.eScenarioType.DEBUG)
		{
			// A DEBUG scenario is replaced by a random one, with these five values passed as
			// invalidTypes.
			Scenario.eScenarioType[] invalidTypes = new Scenario.eScenarioType[]
			{Scenario.eScenarioType.NONE, Scenario.eScenarioType.HOME, Scenario.eScenarioType.SCENARIO_11, Scenario.eScenarioType.SCENARIO_12, Scenario.eScenarioType.DEBUG};
			
			scenario = ListUtil.RandomEnumExclusive<Scenario.eScenarioType>(invalidTypes);
			
			Log( "random scenario choice: " + scenario);
		}
		
		
		
		ReadOnlyCollection<UgcCompleteCreationState> completeCreations =  SingletonMonoBehaviour<StateManager>.Instance.UGCState.CompleteCreations;
		List<UgcCompleteCreationState> validCompleteCreations = new List<UgcCompleteCreationState>();
		for (int i = 0; i < completeCreations.Count; i++)
		{		
			UgcCompleteCreationState creation = completeCreations[i];
			
			// The type test runs first, so GetChallenge is called only for creations of the chosen
			// type.
			if (creation.ChallengeType != type)
			{
				continue;
			}
			
			string challengeId = completeCreations[i].ChallengeId;
			UGCChallengeData challenge = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetChallenge(challengeId);
			if (challenge.Scenario != scenario)
			{
				continue;
			}

			validCompleteCreations.Add(creation);
		}
		
		
		string ugcId = string.Empty;
		// A matching creation is reused when one exists; otherwise a new debug creation is built
		// for the same type and scenario.
		if (validCompleteCreations.Count > 0)
		{		
			Log("Found ugc  - " + ugcId);
			UgcCompleteCreationState c = ListUtil.RandomElement(validCompleteCreations);
			ugcId = c.UGCId;
		}
		else
		{
			ugcId = BuildDebugUgc(zSystemInterface, scenario, type);
		}
		
		
		zSystemInterface.PartyGameController.SetLocalPlayerAttachedUgc(ugcId);
	}
	
		
	private static string BuildDebugUgc(IRequestProcessorControllerProvider zSystemInterface, Scenario.eScenarioType zScenario, eUgcChallengeType zType)
	{
		Log("Build Debug UGC: " + zScenario + ", " + zType);
		
		
		
		
		List<UGCChallengeData> allChallengesOfType = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetAllChallengesOfType(zType);
		// Narrows the challenges of the requested type to the requested scenario before picking
		// one at random.
		List<UGCChallengeData> validChallenegs = ListUtil.SubList(allChallengesOfType, p => p.Scenario == zScenario);				
		UGCChallengeData randomChallenge = ListUtil.RandomElement(validChallenegs);
		
		string ugcId = System.Guid.NewGuid().ToString();		
		switch (zType)		
		{			
		// The default label shares this branch, so any type other than WRITING is saved as a
		// drawing made from a random selfie.
		case eUgcChallengeType.DRAWING:
		default:				
			string textureId = System.Guid.NewGuid().ToString();				
			Texture2D drawing = SkipProfileSelfiesHolder.GetRandomSelfie();				
			TextureHolder holder = new JPEGTextureHolder(drawing, textureId);
			SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreTexture(holder, textureId);				
			zSystemInterface.UgcController.SaveCompleteDrawingCreationState(ugcId, randomChallenge.appChallengeId, textureId);				
			break;	
			
		case eUgcChallengeType.WRITING:
			
			string question = "Debug UGC question, Player " + SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerId + " for Scenario: " + zScenario;
			zSystemInterface.UgcController.SaveCompleteWritingCreationState(ugcId, randomChallenge.appChallengeId, question);				
			break;		
		}
		
		return ugcId;
	}
	
	
	
	/// <summary>
	/// The body is empty, so Log calls produce no output, though each caller still builds its
	/// message string.
	/// </summary>
	private static void Log(string zOutput)
	{
	}
}
