/*
 * Collects every GuiBackgroundSequence under this object and picks one by transition type. Callers
 * must wait until Awake has filled the list. The two-type lookup resolves any pair involving CUT
 * to the CUT sequence and every other pair to SMOOTH. Either lookup returns null when no child has
 * the wanted type.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuiBackgroundSequenceController : MonoBehaviour
{
	private List<GuiBackgroundSequence> sequences;

	void Awake()
	{
		// Passing true includes inactive children, so sequences whose objects are disabled in the
		// hierarchy are still found.
		sequences = new List<GuiBackgroundSequence>(GetComponentsInChildren<GuiBackgroundSequence>(true));
	}

	public GuiBackgroundSequence GetSequence(eBackgroundSequenceType zType)
	{
		return sequences.Find(x => x.BackgroundType == zType);
	}

	public GuiBackgroundSequence GetSequence(eBackgroundSequenceType zCurrentType, eBackgroundSequenceType zNextType)
	{
		// Example: SMOOTH to CUT or CUT to SMOOTH both give CUT; SMOOTH to SMOOTH gives SMOOTH.
		if (zCurrentType == eBackgroundSequenceType.CUT || zNextType == eBackgroundSequenceType.CUT)
		{
			return sequences.Find(x => x.BackgroundType == eBackgroundSequenceType.CUT);
		}
		else
			return sequences.Find(x => x.BackgroundType == eBackgroundSequenceType.SMOOTH);
	}
}
