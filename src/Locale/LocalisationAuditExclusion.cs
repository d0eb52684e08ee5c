using UnityEngine;

/// <summary>
/// A comment and categorisation, serialised on to English localised elements which are not traceable back from English text
/// to a stringId from the correct dataset (eg. where a duplicate stringId has been used instead, or a stringId which should
/// be mentioned in the NGUI components somewhere else (eg. in a Data Loader) has been used).
/// </summary>
public class LocalisationAuditExclusion : MonoBehaviour
{
	[SerializeField]
	private string comment;

	// Whether the exclusion is a false positive, or legitimate
	[SerializeField]
	private eLocalisationAuditExclusionClassification classification = eLocalisationAuditExclusionClassification.NOT_CLASSIFIED;

	public eLocalisationAuditExclusionClassification Classification
	{
		get
		{
			return classification;
		}
	}

	public string Comment
    {
		get
        {
			return comment;
        }
    }

	/// <summary>
	/// Classification is treated as bit flags; true if it shares any bit with the mask. A mask of 0
	/// always gives false.
	/// </summary>
	public bool IsContainedInMask(int zExclusionMask)
	{
		return ((int)classification & zExclusionMask) != 0;
	}
}
