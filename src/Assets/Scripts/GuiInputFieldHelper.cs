/*
 * Inserts line breaks into long runs of non-whitespace so a multi-line label can wrap them. A
 * first pass walks the text word by word and records split positions in the original string. A
 * second pass inserts "\n" at each, shifting later positions by the number of breaks already
 * added.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GuiInputFieldHelper
{
    const int DEFAULT_MAX_WORD_SIZE = 17;

    public static string BreakDownLongWords( string zText )
    {
        return BreakDownLongWords( zText, DEFAULT_MAX_WORD_SIZE );
    }

    public static string BreakDownLongWords( string zText, int zMaxWordSize )
    {
        List<int> extraLetterIndices = new List<int>();
        for( int i = 0; i < zText.Length; i++ )
        {
            int wordLength = 0;
            for( int j = 0; j < zText.Length - i; j++ )
            {
                wordLength = j;

                if( char.IsWhiteSpace( zText[i + j] ) )
                {
                    break;
                }
            }

            if( wordLength > zMaxWordSize )
            {
                // Splits the word into roughly equal pieces. Example with max 4 on "abcdefghij
                // klm": length 10, numBreaks = ceil(2.5) = 3, piece size ceil(3.33) = 4, breaks at
                // 4 and 8, giving "abcd\nefgh\nij klm".
                int numBreaks = Mathf.CeilToInt( wordLength / (float)zMaxWordSize );
                int maxWordSize = Mathf.CeilToInt( wordLength / (float)numBreaks );

                for( int n = 1; n < numBreaks; n++ )
                {
                    int index = i + ( maxWordSize * n );
                    extraLetterIndices.Add( index );
                }
            }

            // Jumps to the whitespace that ended the word; the loop's i++ then steps past it.
            i += wordLength;
        }

        int offset = 0;
        string result = string.Copy( zText );
        for( int k = 0; k < extraLetterIndices.Count; k++ )
        {
            int newIndex = extraLetterIndices[k] + offset;

            // Each insertion lengthens the string by one, which is why offset is added to
            // positions recorded against the unmodified text.
            result = result.Insert( newIndex, "\n" );

            offset++;
        }

        return result;
    }
}
