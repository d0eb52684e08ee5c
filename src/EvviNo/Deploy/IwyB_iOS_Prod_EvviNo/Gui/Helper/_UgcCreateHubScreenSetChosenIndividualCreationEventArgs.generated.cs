using UnityEngine;


/// <summary>
/// Create-hub args carrying a creation id, passed to the create-hub handler's overload for this
/// type.
/// </summary>
public class UgcCreateHubScreenSetChosenIndividualCreationEventArgs : UgcCreateHubScreenUserInputEventArgs
{
	public UgcCreateHubScreenSetChosenIndividualCreationEventArgs(string zCreationId)
	{
		CreationId = zCreationId;
	}

	public string CreationId { get; private set; }

	public override void PerformInputHandlerHandshake(UgcCreateHubScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}
