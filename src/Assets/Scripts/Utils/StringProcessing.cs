/*
 * Splits a string on one character into start and end index pairs, without making substrings, and
 * parses a digit range as an int. Split sizes a list for the most pieces possible, lets
 * SplitInPlace fill it, then trims the unused entries. SplitInPlace reuses any StringSplit objects
 * already in the list.
 */
using System.Collections.Generic;

public static class StringUtil
{
    public class StringSplit
    {
        public int startIndex;
        public int endIndex;
    }

    public static List<StringSplit> Split(string zSourceString, char zCompare)
    {
        int sourceLength = zSourceString.Length;
        // A string of length n has at most n + 1 pieces, one more than its delimiter count.
        List<StringSplit> result = new List<StringSplit>(sourceLength + 1);

        //preallocate space in the result buffer
        for (int i = 0; i <= sourceLength; ++i)
        {
            result.Add(null);
        }

        int splitCount = SplitInPlace(result, zSourceString, zCompare);
        result.RemoveRange(splitCount, result.Count - splitCount);

        return result;
    }

    /// <summary>
    /// Needs zListRef to hold at least one entry more than there are delimiters. Indexes are
    /// inclusive, so an empty piece has endIndex = startIndex - 1. Example: "12,,3" gives [0,1],
    /// [3,2] and [4,4], with a count of 3.
    /// </summary>
    public static int SplitInPlace(List<StringSplit> zListRef, string zSourceString, char zCompare)
    {
        int len = zSourceString.Length;
        int delimiterCharCount = 1;
        int splitCount = 1;
        int currentSplitIndex = 0;


        Dbg.Assert(zListRef.Count > 0);
        StringSplit currentSplit = zListRef[0];

        if (currentSplit == null)
        {
            currentSplit = new StringSplit();
        }

        //first one
        currentSplit.startIndex = 0;
        //sanity and safety: again, this should not be necessary (list should have been pre allocated)
        zListRef[0] = currentSplit;

        for (int i = 0; i < len; ++i)
        {
            char sourceChar = zSourceString[i];
            if (zCompare == sourceChar)
            {
                splitCount++;
                currentSplitIndex++;

                currentSplit.endIndex = i - 1;
                Dbg.Assert(zListRef.Count > currentSplitIndex);
                currentSplit = zListRef[currentSplitIndex];

                if (currentSplit == null)
                {
                    currentSplit = new StringSplit();
                    zListRef[currentSplitIndex] = currentSplit;
                }

                currentSplit.startIndex = i + delimiterCharCount;
            }
        }

        currentSplit.endIndex = len - 1;
        return splitCount;
    }


    /// <summary>
    /// Parse the string between the specified indexes to an int.
    /// </summary>
    /// <param name="zSourceString"></param>
    /// <param name="zSplit"></param>
    /// <returns>This will return -1 if string contains invalid characters</returns> 
    public static int ParseToInt(string zSourceString, StringSplit zSplit)
    {
        return ParseToInt(zSourceString, zSplit.startIndex, zSplit.endIndex);
    }

    /// <summary>
    /// Indexes are inclusive. Example: "305" from 0 to 2 starts at power 2, giving 300 + 0 + 5 =
    /// 305. An empty range returns 0, and a sign or other non-digit returns -1.
    /// </summary>
    public static int ParseToInt(string zSourceString, int zFirstIndex, int zLastIndex)
    {
        int result = 0;

        int lengthToParse = zLastIndex - zFirstIndex;
        int power = lengthToParse;

        for (int i = zFirstIndex; i <= zLastIndex; ++i)
        {
            char character = zSourceString[i];
            int integral = ToInt(character);
            if (integral < 0 || integral > 9)
            {
                return -1;
            }

            integral = integral * Pow(10, power);

            result += integral;
            power--;
        }
        return result;
    }

    private static int ToInt(char zChar)
    {
        // Characters below '0' give negative values, which the caller rejects like any other
        // non-digit.
        return (zChar - '0');
    }

    private static int Pow(int zValue, int zPower)
    {
        // A power of 0 or less returns 1.
        int result = 1;
        for (int i = 0; i < zPower; ++i)
        {
            result *= zValue;
        }
        return result;
    }
}
