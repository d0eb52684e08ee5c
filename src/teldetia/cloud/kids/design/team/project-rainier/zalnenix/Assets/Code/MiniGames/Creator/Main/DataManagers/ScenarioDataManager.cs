using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class ScenarioDataManager : SingletonMonoBehaviour<ScenarioDataManager>
{
	/// <summary>
	/// Prime me with my Json file.
	/// </summary>
	[SerializeField]
	private TextAsset scenarioFile;
	/// <summary>
	/// Loads lazily so callers that run before Start still get data.
	/// </summary>
	private AppBackgroundData Data
	{
		get
		{
			if(data == null)
				Setup();

			return data;
		}
	}

	/// <summary>
	/// JSON'd background data.
	/// </summary>
	private AppBackgroundData data;

	[System.Serializable]
	public class ScenarioColourInfo
	{
		public Scenario.eScenarioType scenario;
		public Color scenarioColor;
	}

	[SerializeField]
	private List<ScenarioColourInfo> scenarioColourList;

	public Color GetScenarioColour(Scenario.eScenarioType zScenario)
	{
		Color outColour = Color.white;

		ScenarioColourInfo colInfo = scenarioColourList.Find(x => x.scenario == zScenario);

		if(colInfo != null)
		{
			outColour = colInfo.scenarioColor;
		}

		return outColour;
	}

	/// <summary>
	/// Grab the texture for the provided scenario, record the width for the dynamic loading component.
	/// </summary>
	/// <returns>The texture.</returns>
	/// <param name="zScenario">Z scenario.</param>
	public Texture LoadManagedTexture(Scenario.eScenarioType zScenario)
	{
		// An unknown scenario falls back to the first entry. An empty list throws.
		Scenario background = Data.scenarios.Find(x => x.ScenarioType == zScenario);
		if(background == null)
            background = Data.scenarios[0];

		ManageBackgroundTextures(background);
		return background.BackgroundTexture;
	}

	/// <summary>
	/// Grab the texture for the provided screen, record the width for the dynamic loading component.
	/// </summary>
	/// <returns>The texture.</returns>
	/// <param name="zScreenType">Z screen type.</param>
	public Texture LoadManagedTexture(eGuiScreenType zScreenType)
	{
        AppBackground background = Data.backgrounds.Find(x => x.ScreenType == zScreenType);
        // UGC_CHALLENGE entries must all be UgcAppBackground or the cast throws. The current
        // screen must be a UGCChallengeScreenState, because otherwise screenState is null.
        if (zScreenType == eGuiScreenType.UGC_CHALLENGE)
        {
            List<AppBackground> list = Data.backgrounds.FindAll(x => x.ScreenType == zScreenType);
            List<UgcAppBackground> ugcBackgrounds = list.ConvertAll(x => (UgcAppBackground)x);

            UGCChallengeScreenState screenState = StateManager.Instance.AppState.GuiState.CurrentScreen as UGCChallengeScreenState;

            background = ugcBackgrounds.Find(x => x.UgcChallengeType == screenState.ChallengeType);
        }

		// The data must contain a NONE background. Without one, background stays null and the next
		// line throws.
		if(background == null)
			background = Data.backgrounds.Find(x => x.ScreenType == eGuiScreenType.NONE);

		ManageBackgroundTextures(background);
		return background.BackgroundTexture;
	}

	/// <summary>
	/// Loads only required info - does not load the background if not required.
	/// </summary>
	/// <returns>The managed texture width.</returns>
	/// <param name="zScenario">Z scenario.</param>
	public int GetManagedTextureWidth(Scenario.eScenarioType zScenario)
	{
		Scenario background = Data.scenarios.Find(x => x.ScenarioType == zScenario);
		if( background == null)
			background = Data.scenarios[0];

		return(background.BackgroundTextureWidth);
	}

	/// <summary>
	/// Loads only required info - does not load the background if not required.
	/// </summary>
	/// <returns>The managed texture width.</returns>
	/// <param name="zScreenType">Z screen type.</param>
	public int GetManagedTextureWidth(eGuiScreenType zScreenType)
	{
		AppBackground background = Data.backgrounds.Find(x => x.ScreenType == zScreenType);
		if(background == null)
            background = Data.backgrounds.Find(x => x.ScreenType == eGuiScreenType.NONE);

		return(background.BackgroundTextureWidth);
	}

	/// <summary>
	/// Loads only required info - does not load the background if not required.
	/// </summary>
	/// <returns>The managed texture UVR ect.</returns>
	/// <param name="zScenario">Z scenario.</param>
	public Rect GetManagedTextureUVRect(Scenario.eScenarioType zScenario)
	{
		// A missing scenario gives the full rect (0,0,1,1). The screen-type overload falls back to
		// NONE instead.
		Rect outRect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
		Scenario background = Data.scenarios.Find(x => x.ScenarioType == zScenario);
		if(background == null)
			return outRect;
		
		outRect.width = background.UVRectWidth;
		outRect.height = background.UVRectHeight;
		outRect.x = background.UVRectX;
		outRect.y= background.UVRectY;

		return outRect;
	}

	/// <summary>
	/// Loads only required info - does not load the background if not required.
	/// </summary>
	/// <returns>The managed texture UVR ect.</returns>
	/// <param name="zScreenType">Z screen type.</param>
	public Rect GetManagedTextureUVRect(eGuiScreenType zScreenType)
	{
		Rect outRect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
		AppBackground background = Data.backgrounds.Find(x => x.ScreenType == zScreenType);
		if(background == null)
            background = Data.backgrounds.Find(x => x.ScreenType == eGuiScreenType.NONE);
		
		outRect.width = background.UVRectWidth;
		outRect.height = background.UVRectHeight;
		outRect.x = background.UVRectX;
		outRect.y= background.UVRectY;

		return outRect;
	}

	/// <summary>
	/// Grab the background sequence type via the view type.
	/// </summary>
	/// <returns>The sequence type.</returns>
	/// <param name="zScreenType">Z screen type.</param>
	public eBackgroundSequenceType GetSequenceType(eGuiScreenType zScreenType)
	{
		// There is no fallback here, so an unlisted screen type throws.
		AppBackground background = Data.backgrounds.Find(x => x.ScreenType == zScreenType);
		return (background.BackgroundType);
	}

	/// <summary>
	/// Grab the background sequence type via the scenario type.
	/// </summary>
	/// <returns>The sequence type.</returns>
	/// <param name="zScenario">Z scenario.</param>
	public eBackgroundSequenceType GetSequenceType(Scenario.eScenarioType zScenario)
	{
		Scenario background = Data.scenarios.Find(x => x.ScenarioType == zScenario);
		return (background.BackgroundType);
	}

	/// <summary>
	/// Returns the path to the scenario background icon.
	/// </summary>
	/// <returns>The icon.</returns>
	/// <param name="zScenario">Z scenario.</param>
	public string GetIcon(Scenario.eScenarioType zScenario)
	{
		// GetIcon and the name lookups use the cache, while the other lookups search the list with
		// Find.
		EnsureScenarioCacheBuilt();

		Scenario background = null;

		if(scenarioCache.ContainsKey(zScenario))
		{
			background = scenarioCache[zScenario];
		}
		
		if(background == null)
            background = Data.scenarios[0];

		ManageIconTextures(background);
		return background.ScenarioIcon;
	}


	public Texture2D GetCardTexture(Scenario.eScenarioType zScenario)
	{
		Scenario background = Data.scenarios.Find(x => x.ScenarioType == zScenario);
		if(background == null)
            background = Data.scenarios[0];

		// Clears every other scenario's card texture. The texture returned is the separate
		// Resources.Load below.
		ManageCardTextures(background);

		Texture2D output = Resources.Load(background.ScenarioCard) as Texture2D;
        
		return output;
	}

	/// <summary>
	/// Returns scenario type for provided id.
	/// </summary>
	/// <returns>The scenario type.</returns>
	/// <param name="zScenarioId">Z scenario identifier.</param>
	public Scenario.eScenarioType GetScenarioType(string zScenarioId)
	{
        // An id with no match gives INTO_THE_WILD, not an error.
        Scenario background = Data.scenarios.Find(x => x.ScenarioId.CompareTo(zScenarioId) == 0);
		if(background == null)
			return Scenario.eScenarioType.INTO_THE_WILD;
		return (background.ScenarioType);
	}

	public Scenario.eScenarioType GetScenarioType(int zScenarioInt)
	{
		// Matches by decimal text, so 7 finds "7" but not "07".
		string id = zScenarioInt.ToString();
		return GetScenarioType(id);
	}
	
	public int GetScenarioInt(Scenario.eScenarioType zType)
	{
		Scenario background = Data.scenarios.Find(x => x.ScenarioType == zType);
		if(background == null)
		    return -1;

        string scen = background.ScenarioId;

		int ret = -1;
		
		// Gives -1 both for an unknown scenario and for an id that is not a number.
		bool didParse = int.TryParse(scen, out ret);

		if(didParse)
		{
			return ret;
		}
		
		return -1;
	}
	
	/// <summary>
	/// Returns name for provided type.
	/// </summary>
	/// <returns>The scenario name.</returns>
	/// <param name="zType">Z type.</param>
	public string GetScenarioName(Scenario.eScenarioType zType)
	{
		EnsureScenarioCacheBuilt();

		int scenarioInt = GetScenarioInt(zType);

		// Only ids from 1 to 50 are passed through localisation. For example, id 12 is localised,
		// while 0, -1 or 51 return the raw name.
		bool ignore = (scenarioInt <= 0 || scenarioInt > 50);
		
		if(scenarioCache.ContainsKey(zType))
		{
			Scenario background = scenarioCache[zType];
			
			if(ignore)
			{
				return background.ScanarioName;
			}
			else
			{
				return(SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText(background.ScanarioName));
			}
		}


		return "SCENARIO_NOT_FOUND";
	}

	public string GetScenarioNameId(Scenario.eScenarioType zType)
	{	
		EnsureScenarioCacheBuilt();
		
		if(scenarioCache.ContainsKey(zType))
		{
			Scenario background = scenarioCache[zType];
			return background.ScanarioName;
		}

		// For example, a type named X with no entry gives "XINVALID".
		return zType.ToString() + "INVALID";
	}
	
	void Start()
	{
		// Data may already have been loaded through the Data property before Start runs.
		if(data == null)
			Setup();
	}

	private void Setup()
	{
		LoadFile();
	}

    private void LoadFile()
    {
        JsonSerializerSettings settings = new JsonSerializerSettings();
        settings.TypeNameHandling = TypeNameHandling.Objects;

		data = JsonConvert.DeserializeObject<AppBackgroundData>(scenarioFile.text, settings);
    }

	/// <summary>
	/// Given a background - ensure all the other backgrounds free their texture, and ensure that background has it's texture.
	/// </summary>
	/// <param name="zBackgroundData">Z background data.</param>
	private void ManageBackgroundTextures(BaseBackgroundData zBackgroundData)
    {
		// Both lists are scanned, so across scenarios and backgrounds only the requested entry
		// keeps its texture.
		foreach(Scenario scenario in Data.scenarios)
		{
			if(scenario != zBackgroundData)
				scenario.UnloadTexture();
			else
				scenario.LoadTexture();
		}
		foreach(AppBackground backround in Data.backgrounds)
		{
			if(backround != zBackgroundData)
				backround.UnloadTexture();
			else
				backround.LoadTexture();
		}
    }

	/// <summary>
	/// Given a scenario - ensure all the other scenarios free their icon, and ensure that scenario has it's icon.
	/// </summary>
	/// <param name="zScenario">Z scenario.</param>
	private void ManageIconTextures(Scenario zScenario)
    {
		foreach(Scenario scenario in Data.scenarios)
		{
			if(scenario != zScenario)
			{
				scenario.UnloadIcon();
			}
			else
			{
				scenario.LoadIcon();
			}
		}
    }

	private void ManageCardTextures(Scenario zScenario)
	{
		foreach(Scenario scenario in Data.scenarios)
		{
			if(scenario != zScenario)
			{
				scenario.UnloadCardTexture();
			}
			else
			{
				scenario.LoadScenarioCard();
			}
		}
	}

	private void EnsureScenarioCacheBuilt()
	{
        if(scenarioCache == null)
        {
            BuildScenarioCache();
        }
	}

    private Dictionary<Scenario.eScenarioType, Scenario> scenarioCache;

    /// <summary>
    /// Built once from the current data. A duplicate ScenarioType makes Add throw.
    /// </summary>
    private void BuildScenarioCache()
    {
        scenarioCache = new Dictionary<Scenario.eScenarioType, Scenario>();

        for(int i = 0; i < Data.scenarios.Count; i++)
        {
            scenarioCache.Add(Data.scenarios[i].ScenarioType, Data.scenarios[i]);
        }
    }
}
