/*
 * Lets a cheat slider choose the keyboard type of the UIInput on this GameObject. The
 * inspector-set name becomes part of the cheat path, so each input gets its own entry.
 */
using UnityEngine;

public class CheatKeyboardType : MonoBehaviour 
{
	[SerializeField]
	private string				thisKeyboardName	= null;

	private UIInput				input				= null;

	void Start ()
	{
		input = GetComponent<UIInput>();
	
		StaticCheatObject.RegisterEnumSliderCheat( "Debug/KeyboardType/" + thisKeyboardName, typeof( UIInput.KeyboardType ), SetKeyboardType, GetKeyboardType );
	}

	private void SetKeyboardType( System.Enum zType )
	{
		input.keyboardType = ( UIInput.KeyboardType )zType;
	}

	private System.Enum GetKeyboardType()
	{
		return ( System.Enum )( input.keyboardType );
	}
}
