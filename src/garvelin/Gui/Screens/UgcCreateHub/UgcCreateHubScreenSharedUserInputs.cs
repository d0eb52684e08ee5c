/*
 * Serializable pair of hub views whose events the input relayer subscribes to.
 */
using System;
using UnityEngine;

[Serializable]
public class UgcCreateHubScreenSharedUserInputs
{
	[SerializeField]
	public UgcCreateHubBrowseView browseView;

	[SerializeField]
	public UgcCreateHubIndividualView individualView;
}
