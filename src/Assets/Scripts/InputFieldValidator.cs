/*
 * Filters each character typed into a UIInput through its onValidate hook, registered in Awake.
 * Returning (char)0 rejects the character. The leading-space rule runs first and the font-coverage
 * rule second, each only when its flag is set.
 */
using UnityEngine;

public class InputFieldValidator : MonoBehaviour
{
    [SerializeField] private UIInput inputField;
    [SerializeField] private bool removeLeadingSpaces;
    [SerializeField] private bool removeCharactersNotInFont;

	protected virtual void Awake()
	{
        inputField.onValidate += ValidateNewCharacter;
	}

	public char ValidateNewCharacter( string zExistingText, int zNewCharacterIndex, char zCharToAdd )
	{
		if( removeLeadingSpaces )
		{
            bool removeCharacter = CheckIfCharacterIsLeadingSpace( zExistingText, zNewCharacterIndex, zCharToAdd );
			if( removeCharacter )
			{
				return (char)0;
			}
		}

		if( removeCharactersNotInFont )
		{
			UILabel label = inputField.label;
			// With the font rule on, a missing label or a null trueTypeFont rejects every
			// character, because CheckIfFontContainsCharacter returns false for a null font.
			Font font = label != null ? label.trueTypeFont : null;
            bool textIsInFont = CheckIfFontContainsCharacter( font, zCharToAdd );
			if( !textIsInFont )
			{
				return (char)0;
			}
		}

		return zCharToAdd;
	}

	/// <summary>
	/// Example: in "  ab" the first non-space is at 2, so a space at index 0 to 2 is rejected and
	/// at 3 or later accepted; empty or all-space text rejects any space.
	/// </summary>
	private bool CheckIfCharacterIsLeadingSpace( string zExistingText, int zNewCharacterIndex, char zCharToAdd )
	{
		if( zCharToAdd == ' ' )
		{
			int firstUsefulCharacter = -1;
			for( int i = 0; i < zExistingText.Length; i++ )
			{
				if( zExistingText[i] != ' ' )
				{
					firstUsefulCharacter = i;
					break;
				}
			}

			if( firstUsefulCharacter < 0 )
			{
				return true;
			}

			if( zNewCharacterIndex <= firstUsefulCharacter )
			{
				return true;
			}
		}

		return false;
	}

	private bool CheckIfFontContainsCharacter( Font zFont, char zCharacter )
	{
		if( zFont != null )
		{
			return SingletonMonoBehaviour<FontInformationProvider>.Instance.DoesFontContainCharacter( zFont, zCharacter );
		}

		return false;
	}
}
