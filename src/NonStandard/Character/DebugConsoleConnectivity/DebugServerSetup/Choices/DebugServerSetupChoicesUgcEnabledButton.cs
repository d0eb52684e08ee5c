/*
 * Choice button that, when clicked, reports its serialized UGC enabled state to the setup view
 * through UgcEnabledStateChosen.
 */
using UnityEngine;

public class DebugServerSetupChoicesUgcEnabledButton : DebugServerSetupButton
{
	[SerializeField]
	private eUgcEnabledState enabledState;

	protected override void Awake()
	{
		base.Awake();
		ButtonClickedEvent.RegisterListener(HandleUgcEnabledTypeChosen); 
	}

	private void HandleUgcEnabledTypeChosen()
	{
		setupView.UgcEnabledStateChosen(enabledState);
	}
}
