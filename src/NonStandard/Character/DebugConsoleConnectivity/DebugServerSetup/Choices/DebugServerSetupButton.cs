/*
 * Base for debug setup buttons, giving each one a serialized reference to the shared setup area
 * view.
 */
using UnityEngine;

public class DebugServerSetupButton : GuiSimpleButtonView
{
	[SerializeField]
	protected DebugServerSetupAreaView setupView;

	protected override void Awake()
	{
		base.Awake();
	}
}
