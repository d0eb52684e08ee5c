/*
 * Reads typed values out of the dictionaries DeserialiseString builds. Each getter falls back to
 * zero, default or an empty list when the dictionary is null, the key is absent or the value is
 * null. Otherwise it converts through ConvertValue or the Convert class, using the invariant
 * culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public static class StateJSONConvertor
{
	public static T GetObject<T>(Dictionary<string, object> zDictionary, string zKey)
	{
		object value;
		if (zDictionary == null || !zDictionary.TryGetValue(zKey, out value) || value == null)
		{
			return default(T);
		}
		return ConvertValue<T>(value);
	}

	public static int GetInt(Dictionary<string, object> zDictionary, string zKey)
	{
		object value = GetObject<object>(zDictionary, zKey);
		// JSON integers arrive as long, so this narrows them. For example, 5L gives 5, the string
		// "12" gives 12, a double 2.5 rounds to even and gives 2, and a value beyond int range
		// throws OverflowException.
		return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
	}

	public static double GetDouble(Dictionary<string, object> zDictionary, string zKey)
	{
		object value = GetObject<object>(zDictionary, zKey);
		return value == null ? 0.0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
	}

	public static T GetEnum<T>(Dictionary<string, object> zDictionary, string zKey) where T : struct
	{
		object value = GetObject<object>(zDictionary, zKey);
		if (value == null)
		{
			return default(T);
		}
		if (value is string)
		{
			// Names match ignoring case, so "open" parses as OPEN, and an unknown name throws.
			// Numbers map straight to values, even ones with no name.
			return (T)Enum.Parse(typeof(T), (string)value, true);
		}
		return (T)Enum.ToObject(typeof(T), Convert.ToInt64(value, CultureInfo.InvariantCulture));
	}

	public static List<T> GetList<T>(Dictionary<string, object> zDictionary, string zKey)
	{
		List<T> result = new List<T>();
		// Each null item becomes default(T), and a missing key gives an empty list, never null.
		List<object> list = GetObject<List<object>>(zDictionary, zKey);
		if (list != null)
		{
			foreach (object item in list)
			{
				result.Add(item == null ? default(T) : ConvertValue<T>(item));
			}
		}
		return result;
	}

	private static T ConvertValue<T>(object zValue)
	{
		if (zValue is T)
		{
			// A value already of type T, such as a Dictionary when T is object, is returned as it
			// is.
			return (T)zValue;
		}
		// Nullable targets convert to their underlying type, so a long 5 read as int? becomes 5.
		Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
		if (type.IsEnum)
		{
			// Enum.ToObject takes the boxed long directly, so 4L gives the value 4.
			return (T)(zValue is string ? Enum.Parse(type, (string)zValue, true) : Enum.ToObject(type, zValue));
		}
		return (T)Convert.ChangeType(zValue, type, CultureInfo.InvariantCulture);
	}
}
