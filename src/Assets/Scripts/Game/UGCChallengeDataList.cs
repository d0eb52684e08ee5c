/*
 * Loads drawing and writing challenge definitions from a JSON text asset on first use and answers
 * lookups by id, by scenario and by type. Loading parses the file, builds a distinct scenario list
 * for each challenge type, and stamps every challenge with its position in the file. Filtered
 * results are later sorted by that position, which puts them back in file order. The challenge and
 * limit properties call EnsureDataLoaded, so they work before Start has run, while the scenario
 * lists are set only once a load has happened.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using UnityEngine;

public class UGCChallengeDataList : SingletonMonoBehaviour<UGCChallengeDataList>
{
	[SerializeField]
	private TextAsset dataFile;

	private UGCData loadedData;

	/// <summary>
	/// Distinct scenarios among the drawing challenges, in first-appearance order; null until the
	/// data has been loaded.
	/// </summary>
	private ReadOnlyCollection<Scenario.eScenarioType> readOnlyScenariosWithDrawingChallenges;

	private ReadOnlyCollection<Scenario.eScenarioType> readOnlyScenariosWithWritingChallenges;

	// Properties
	public ReadOnlyCollection<Scenario.eScenarioType> ScenariosWithDrawingChallenges
	{
		get
		{
			return this.readOnlyScenariosWithDrawingChallenges;
		}
	}

	public ReadOnlyCollection<Scenario.eScenarioType> ScenariosWithWritingChallenges
	{
		get
		{
			return this.readOnlyScenariosWithWritingChallenges;
		}
	}

	// Unity Methods
	protected virtual void Start()
	{
		this.EnsureDataLoaded();
	}

	public int VersionNumber
	{
		get
		{
			this.EnsureDataLoaded();
			return UGCChallengeDataList.Instance.loadedData.versionNumber;
		}
	}

	public int DrawingCreationsLimit
	{
		get
		{
			this.EnsureDataLoaded();
			return UGCChallengeDataList.Instance.loadedData.drawingCreationsLimit;
		}
	}

	public int QuestionCreationsLimit
	{
		get
		{
			this.EnsureDataLoaded();
			return UGCChallengeDataList.Instance.loadedData.questionCreationsLimit;
		}
	}

	public List<UGCChallengeData> AllDrawingChallenges
	{
		get
		{
			this.EnsureDataLoaded();
			return UGCChallengeDataList.Instance.loadedData.drawingChallenges;
		}
	}

	public List<UGCChallengeData> AllWritingChallenges
	{
		get
		{
			this.EnsureDataLoaded();
			return this.loadedData.writingChallenges;
		}
	}

	// Access methods
	public List<UGCChallengeData> GetAllChallengesOfType(eUgcChallengeType zChallengeType)
	{
		// An unhandled challenge type is logged and yields null.
		switch (zChallengeType)
		{
		case eUgcChallengeType.DRAWING:
			return this.AllDrawingChallenges;
		case eUgcChallengeType.WRITING:
			return this.AllWritingChallenges;
		}
		zChallengeType.LogUnhandledError();
		return null;
	}

	/// <summary>
	/// Drawing challenges are searched first, so an id present in both lists returns the drawing
	/// one; the result is null when neither list contains the id.
	/// </summary>
	public UGCChallengeData GetChallenge(string zChallengeId)
	{
		UGCChallengeData ugcchallengeData = this.GetDrawingChallenge(zChallengeId);
		if (ugcchallengeData == null)
		{
			ugcchallengeData = this.GetWritingChallenge(zChallengeId);
		}
		return ugcchallengeData;
	}

	public UGCChallengeData GetDrawingChallenge(string zChallengeId)
	{
		return this.AllDrawingChallenges.Find((UGCChallengeData p) => p.appChallengeId == zChallengeId);
	}

	public UGCChallengeData GetWritingChallenge(string zChallengeId)
	{
		return this.AllWritingChallenges.Find((UGCChallengeData p) => p.appChallengeId == zChallengeId);
	}

	public List<UGCChallengeData> GetDrawingChallengesInScenario(Scenario.eScenarioType zScenario)
	{
		return this.AllDrawingChallenges.FindAll((UGCChallengeData p) => p.Scenario == zScenario);
	}

	public List<UGCChallengeData> GetWritingChallengesInScenario(Scenario.eScenarioType zScenario)
	{
		return this.AllWritingChallenges.FindAll((UGCChallengeData p) => p.Scenario == zScenario);
	}

	/// <summary>
	/// FindAll copies the matching entries into a new list, so sorting leaves the loaded data
	/// untouched. SortById then restores file order from the indices set by OrderChallenges.
	/// </summary>
	public List<UGCChallengeData> GetOrderedChallengesOfTypeInScenario(eUgcChallengeType zChallengeType, Scenario.eScenarioType zScenario)
	{
		List<UGCChallengeData> all = this.GetAllChallengesOfType(zChallengeType);
		List<UGCChallengeData> list = all.FindAll((UGCChallengeData p) => p.Scenario == zScenario);
		list.Sort(new Comparison<UGCChallengeData>(this.SortById));
		return list;
	}

	/// <summary>
	/// Compares the indices assigned by OrderChallenges, so entries earlier in the JSON sort first.
	/// </summary>
	private int SortById(UGCChallengeData zA, UGCChallengeData zB)
	{
		return zA.GetOrderIndex().CompareTo(zB.GetOrderIndex());
	}

	/// <summary>
	/// Unlike the challenge properties, this does not load data, so it returns null before the
	/// first load.
	/// </summary>
	public ReadOnlyCollection<Scenario.eScenarioType> GetScenariosWithChallengesOfType(eUgcChallengeType zChallengeType)
	{
		switch (zChallengeType)
		{
		case eUgcChallengeType.DRAWING:
			return this.readOnlyScenariosWithDrawingChallenges;
		case eUgcChallengeType.WRITING:
			return this.readOnlyScenariosWithWritingChallenges;
		}
		zChallengeType.LogUnhandledError();
		return null;
	}

	// Data Loading
	private void EnsureDataLoaded()
	{
		if (this.loadedData == null)
		{
			this.LoadDataFromFile();
		}
	}

	/// <summary>
	/// Scenario lists and order indices are derived right after parsing, so both reflect the file
	/// as it was loaded.
	/// </summary>
	private void LoadDataFromFile()
	{
		this.loadedData = UGCChallengeDataList.ParseDataFromJson(this.dataFile.text);
		this.BuildScenarioLists();
		this.OrderChallenges();
	}

	/// <summary>
	/// Text of three characters or fewer is treated as no data and returns null.
	/// TypeNameHandling.Objects lets type names written in the JSON select the concrete object
	/// types.
	/// </summary>
	private static UGCData ParseDataFromJson(string zJsonData)
	{
		UGCData result = null;
		if (zJsonData.Length > 3)
		{
			JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings();
			jsonSerializerSettings.TypeNameHandling = TypeNameHandling.Objects;
			result = JsonConvert.DeserializeObject<UGCData>(zJsonData, jsonSerializerSettings);
		}
		return result;
	}

	/// <summary>
	/// Each list adds a challenge's scenario only if it is not already present, so scenarios A, B,
	/// A, C become A, B, C.
	/// </summary>
	private void BuildScenarioLists()
	{
		List<Scenario.eScenarioType> list = new List<Scenario.eScenarioType>();
		foreach (UGCChallengeData ugcchallengeData in this.AllDrawingChallenges)
		{
			if (!list.Contains(ugcchallengeData.Scenario))
			{
				list.Add(ugcchallengeData.Scenario);
			}
		}
		this.readOnlyScenariosWithDrawingChallenges = list.AsReadOnly();
		List<Scenario.eScenarioType> list2 = new List<Scenario.eScenarioType>();
		foreach (UGCChallengeData ugcchallengeData2 in this.AllWritingChallenges)
		{
			if (!list2.Contains(ugcchallengeData2.Scenario))
			{
				list2.Add(ugcchallengeData2.Scenario);
			}
		}
		this.readOnlyScenariosWithWritingChallenges = list2.AsReadOnly();
	}

	/// <summary>
	/// Indices restart at 0 for each list, so a drawing and a writing challenge can share an index;
	/// indices are compared only within one type.
	/// </summary>
	private void OrderChallenges()
	{
		if (this.loadedData == null)
		{
			return;
		}
		if (this.loadedData.drawingChallenges != null)
		{
			for (int i = 0; i < this.loadedData.drawingChallenges.Count; i++)
			{
				this.loadedData.drawingChallenges[i].SetOrderIndex(i);
			}
		}
		if (this.loadedData.writingChallenges != null)
		{
			for (int j = 0; j < this.loadedData.writingChallenges.Count; j++)
			{
				this.loadedData.writingChallenges[j].SetOrderIndex(j);
			}
		}
	}
}
