/*
 * Serializable record that pairs a tutorial template type with the GameObjects to show for it and
 * a title text id, all exposed through read-only properties.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TutorialSharedDetails
{
	[SerializeField]
	private eTutorialTemplateType visualType;
	public eTutorialTemplateType VisualType
	{
		get
		{
			return this.visualType;
		}
	}

	[SerializeField]
	private List<GameObject> visualsToShow;
	public List<GameObject> VisualsToShow
	{
		get
		{
			return this.visualsToShow;
		}
	}

	[SerializeField]
	private string titleTextId;
	public string TitleTextId
	{
		get
		{
			return this.titleTextId;
		}
	}
}
