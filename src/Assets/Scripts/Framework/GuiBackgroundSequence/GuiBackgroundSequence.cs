/*
 * Serialized sequence that carries an inspector-set background transition type, which the
 * controller matches against when picking sequences.
 */
using UnityEngine;

public class GuiBackgroundSequence : Sequence
{
	[SerializeField]
	private eBackgroundSequenceType backgroundType;

	public eBackgroundSequenceType BackgroundType
	{
		get { return backgroundType; }
	}
}
