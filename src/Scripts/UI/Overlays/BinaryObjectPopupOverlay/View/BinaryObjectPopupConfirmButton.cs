using UnityEngine;

/// <summary>
/// Button that locks in whatever eUgcChallengeType is associated with this ugc. 
/// </summary>
public class BinaryObjectPopupConfirmButton : GuiGenericButtonView<BinaryObjectPopupConfirmButtonClickedEventArgs>
{
	public eUgcChallengeType Type { get; private set; }
	public string ChallengeId { get; private set; }
	
	/// <summary>
	/// Must run before a click. Otherwise the event carries the default type and a null id.
	/// </summary>
	public void Init(eUgcChallengeType zType, string zChallengeId)
	{
		Type = zType;
		ChallengeId = zChallengeId;
	}
	
	/// <summary>
	/// Built fresh on each click from the values last set by Init.
	/// </summary>
	protected override BinaryObjectPopupConfirmButtonClickedEventArgs BuildEventArgs()
	{
		return new BinaryObjectPopupConfirmButtonClickedEventArgs(Type, ChallengeId);
	}

}
