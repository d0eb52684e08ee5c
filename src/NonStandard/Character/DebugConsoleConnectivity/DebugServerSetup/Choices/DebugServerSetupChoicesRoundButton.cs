/*
 * Choice button that, when clicked, reports its serialized round type to the setup view through
 * RoundChosen.
 */
using UnityEngine;

public class DebugServerSetupChoicesRoundButton : DebugServerSetupButton
{
	[SerializeField]
	private RoundTypeEnumUtil.eRoundType roundType;

	protected override void Awake()
	{
		base.Awake();
		ButtonClickedEvent.RegisterListener(HandleRoundChosen); 
	}

	private void HandleRoundChosen()
	{
		setupView.RoundChosen(roundType);
	}
}
