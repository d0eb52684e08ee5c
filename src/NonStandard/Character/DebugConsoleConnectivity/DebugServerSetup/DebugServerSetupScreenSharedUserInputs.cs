/*
 * Serializable shared-input set holding the setup area view whose start button the relayer listens
 * to.
 */
using System;
using UnityEngine;

[Serializable]
public class DebugServerSetupScreenSharedUserInputs
{
	[SerializeField]
	public DebugServerSetupAreaView setupView;
}
