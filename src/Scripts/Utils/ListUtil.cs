using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections.ObjectModel;

/// <summary>
/// Static helpers over List&lt;T&gt;, ReadOnlyCollection&lt;T&gt; and enums. Most loop by index, so
/// the comparer and predicate callbacks run in list order.
/// </summary>
public static class ListUtil
{
	/// <summary>
	/// Returns the most frequent item, or default(T) for an empty list. Ties keep whichever tied
	/// key the dictionary enumerates first, because the test below is a strict greater-than.
	/// </summary>
	public static T Mode<T>(List<T> list)
	{
		// Dictionary keys cannot be null, so a list holding a null reference throws here.
		Dictionary<T, int> dictionary = new Dictionary<T, int>();
		
		for(int i = 0; i < list.Count; ++i)
		{
			T key = list[i];
			
			if(dictionary.ContainsKey(key))
			{
				dictionary[key] = dictionary[key] + 1;
			}
			else
			{
				dictionary.Add(key, 1);
			}
		}
		
		int highest = 0;
		T highestItem = default(T);
		
		foreach (var keyValuePair in dictionary)
		{
			int count = keyValuePair.Value;
			
			if (count > highest)
			{
				highest = count;
				highestItem = keyValuePair.Key;
			}
		}
		
		return highestItem;
	}
	

	/// <summary>
	/// Return a list of unique items
	/// </summary>
	public static List<T> Uniques<T>(List<T> list)
	{
		List<T> newList = new List<T>();
		
		for (int i = 0; i < list.Count; ++i)
		{
			T item = list[i];
			
			// Contains is a linear scan, so the whole pass is quadratic. The first occurrence is
			// kept and the input order is preserved.
			if (newList.Contains(item))
				continue;
			
			newList.Add(item);
			
		}
		
		return newList;
	}
	

	/// <summary>
	/// Return a list of unique items using a comparer
	/// </summary>
	public static List<T> Uniques<T>(List<T> list, Func<T, T, bool> compare)
	{
		List<T> newList = new List<T>();
		
		for (int i = 0; i < list.Count; ++i)
		{
			T item = list[i];
			
			// The stored item is passed first and the candidate second, which matters for a
			// comparer that is not symmetric.
			bool found = newList.Exists(p => { return compare(p, item); });
			
			if (found)
				continue;
			
			newList.Add(item);
			
		}
		
		return newList;
	}
	
	/// <summary>
	/// count the number of unique items using a comparer
	/// </summary>
	public static int CountUniques<T>(List<T> list, Func<T, T, bool> compare)
	{
		return Uniques(list, compare).Count;
	}
	
	
	/// <summary>
	/// Counts the items that the comparer matches against the blueprint. The item is passed first
	/// and the blueprint second.
	/// </summary>
	public static int CountOccurrences<T>(List<T> list, Func<T, T, bool> compare, T blueprint)
	{
		int total = 0;
		
		for(int i = 0; i < list.Count; ++i)
		{
			T item = list[i];
			
			if ( compare(item, blueprint) )
			{
				total ++;
			}
		}
		
		return total;
	}
	
	
	public static int CountOccurrences<T>(this List<T> list, Func<T, bool> compare)
	{
		int total = 0;
		
		for(int i = 0; i < list.Count; ++i)
		{
			T item = list[i];
			
			if ( compare(item) )
				total ++;
		}
		
		return total;
	}
	
	
		
	public static int CountOccurrences<T>(this ReadOnlyCollection<T> list, Func<T, bool> compare)
	{
		int total = 0;
		
		for(int i = 0; i < list.Count; ++i)
		{
			T item = list[i];
			
			if ( compare(item) )
				total ++;
		}
		
		return total;
	}
	

	/// <summary>
	/// Return a sublist of the items that match
	/// </summary>
	public static List<T> SubList<T>(List<T> list, Func<T, bool> compare)
	{
		List<T> subList = new List<T>();
		
		for (int i = 0; i < list.Count; ++i)
		{
			T item = list[i];
			
			if (compare(item))
				subList.Add(item);
		}
		
		return subList;
	}
	

	/// <summary>
	/// Adds an item to a fixed size array
	/// </summary>
	public static T[] AddToArray<T>(T[] array, T item)
	{
		List<T> list = new List<T>(array);
		list.Add(item);
		return list.ToArray();
	}
	

	/// <summary>
	/// Create a new list
	/// </summary>
	public static List<T> NewList<T>()
	{
		return new List<T>();
	}

	
	
	/// <summary>
	/// Create a new list filled with n items
	/// </summary>
	public static List<T> NewList<T>(T defaultValue, int num)
	{
		List<T> list = new List<T>();

		for (int i = 0; i < num; i++)
		{
			list.Add(defaultValue);
		}

		return list;
	}
	
	/// <summary>
	/// Casts a list of one type to another.
	/// </summary>
	public static List<T> CastList<K, T>(List<K> fromList) where K : T
	{
		List<T> toList = new List<T>();
		
		foreach (var element in fromList)
		{
			toList.Add((T) element);
		}
		
		return toList;
	}
	
	
	/// <summary>
	/// Get the last item in the list.
	/// </summary>
	public static T GetLast<T>(List<T> list)
	{
		if ( list.Count > 0  )
		{
			return list[list.Count-1];
		}
		else
		{
			return default(T);
		}
	}
	
	public static T GetLast<T>(ReadOnlyCollection<T> list)
	{
		if(list.Count > 0)
		{
			return list[list.Count-1];
		}
		else
		{
			return default(T);
		}
	}
	
	/// <summary>
	/// Get an item from an list.  Also looks for a null safe array
	/// </summary>
	public static T GetFromArray<T>(List<T> list, int index)
	{
		if (index < 0)
		{
			return default(T);
		}

		if (list.Count > index)
		{
			return list[index];
		}

		if (list.Count <= 0)
		{
			return default(T);
		}

		return list[0];
	}
	
	/// <summary>
	/// Get an item from an list.  Wraps the index around to the array if it's out of bounds
	/// </summary>
	public static T GetFromArrayWrap<T>(List<T> list, int index)
	{
		// In-range indices are returned directly and skip the wrap arithmetic.
		if (index >= 0 && index < list.Count)
		{
			return list[index];
		}

		// The index is lifted to a non-negative value before %, because C# % keeps the sign of the
		// dividend. Example with Count 3 and index -7: 7/3 = 2, plus 1 gives 3 loops, -7 + 9 = 2,
		// so the result is list[2].
		if (index < 0)
		{
			int loops = Mathf.Abs(index) / list.Count;
			loops++; //bias for possible rounding errors.
			index += loops * list.Count;
		}

		int modulusIndex = index % list.Count;
		return list[modulusIndex];
	}

	public static void AddToListIfUnique<T>(this List<T> list, T element)
	{
		// This relies on the stored elements' Equals. A null element already in the list would
		// throw when Equals is called on it.
		bool unique = !list.Exists(p => { return p.Equals(element); });

		if(!unique)
		{
			return;
		}

		list.Add(element);
	}
	
	
	/// <summary>
	/// Shuffle the argument list.
	/// </summary>
	/// <param name="list">The list to be shuffled.</param>
	public static void Shuffle<T>(this List<T> list)
	{
		var n = list.Count; //number of items in the list
        for (int i = 0; i < n; i++)
        {
        	//iterate from the end of the list
			//to the start.
        	int s = n - i;
    		int t = s - 1;
    		int r = UnityEngine.Random.Range (0,s);
			
			var firstTmp = list[r];
    		var secondTmp = list[t];
    		
    		list[t] = firstTmp;
    		list[r] = secondTmp; 
        }
	}
	
	
	public static void AddToDictionaryOfLists<K, T>(Dictionary<K, List<T>> dictionary, K key, T value)
	{
		if (dictionary.ContainsKey(key))
		{
			dictionary[key].Add(value);
		}
		else
		{
			dictionary.Add(key, new List<T>{value});
		}
	}
	
	public static T RandomEnum<T>()
	{
		Type type = typeof(T);
		
		Array arr = Enum.GetValues(type);
		
		int r = UnityEngine.Random.Range(0, arr.Length);
		
		return (T) arr.GetValue(r);
	}
	
	/// <summary>
	/// Picks a random enum value that is not in zExcludes, using Equals for the comparison. A null
	/// or empty exclude array falls through to a plain RandomEnum.
	/// </summary>
	public static T RandomEnumExclusive<T>(T[] zExcludes)
	{
		if (zExcludes == null || zExcludes.Length <= 0)
		{
			return RandomEnum<T>();
		}
		
		Type type = typeof(T);
		
		Array allValues = Enum.GetValues(type);
		
		List<T> options = new List<T>();
		
		for (int i = 0; i < allValues.Length; i++)
		{
			T allValue = (T) allValues.GetValue(i);
			
			bool include = true;
			
			for (int j = 0; j < zExcludes.Length; j++)
			{
				T zExclude = zExcludes[j];
				
				if (zExclude.Equals(allValue))
				{
					include = false;
				}
			}
			
			if (include)
			{
				options.Add(allValue);
			}
		}
		
		int r = UnityEngine.Random.Range(0, options.Count);
		
		return options[r];
	}
	
	///<summary>Select a random item from the list.</summary>
	public static T RandomElement<T>(List<T> list)
	{
		int r = UnityEngine.Random.Range(0, list.Count);
		return list[r];
	}
	
	/// <summary>
	/// Fills the first null slot if there is one, and appends otherwise. This keeps indices stable
	/// for lists where null marks a free slot.
	/// </summary>
	public static void AddToNullFilledList<T>(List<T> zList, T zValue)
	{
		for (int i = 0; i < zList.Count; i++)
		{
			if (zList[i] == null)
			{
				zList[i] = zValue;
				return;
			}
		}
		
		zList.Add(zValue);
	}
	
	/// <summary>
	/// Two null lists count as the same, and so does one list compared with itself. Elements are
	/// compared pairwise in order with object.Equals, so null elements match each other.
	/// </summary>
	public static bool Same<T>(List<T> zA, List<T> zB)
	{
		if ( zA == zB )
		{
			return true; //interesting
		}
		else if ( zA == null || zB == null )
		{
			return false; //only one is null
		}
		else if( zA.Count != zB.Count )
		{
			return false; //different size lists
		}
		
		for(int i = 0; i < zA.Count; i++)
		{
			T a = zA[i];
			T b = zB[i];
			if ( !object.Equals(a,b) )
			{
				return false; //element not equal
			}
		}
		
		return true;
	}
	
	///<summary>
	///A little helper to aid debugging issues with lists that respects null elements within it.
	///</summary> 
	public static string ToString<T>(List<T> zList)
	{
		if( zList == null )
		{
			return "Null List";
		}
		
		string str = "List<" + typeof(T) + ">" + "(" + zList.Count + ")";
		
		for (int i = 0; i < zList.Count; i++)
		{
			var item = zList[i];
			str += "\n [" + i + "] - " + (item != null ? item.ToString() : "null");
		}
		
		return str;
	}
}
