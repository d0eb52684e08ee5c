/*
 * Compares two objects deeply by reflection. CompareStates checks null and runtime type, then
 * walks every instance field, public and non-public. It hands each pair of values to CompareValues
 * and stops at the first mismatch. CompareValues compares primitives, strings, Unity objects,
 * vectors and enums directly, and walks one-dimensional arrays, List, Queue and Dictionary element
 * by element. Any other type goes back to CompareStates, so nested objects are compared
 * recursively while a dotted path is built for Log.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Collections;
using System.Reflection;
using UnityEngine;
using System;

public static class DebugJSONHelper
{
	/// <summary>
	/// A null fieldInfo yields a fixed placeholder name instead of throwing.
	/// </summary>
	static string GetNicename(FieldInfo fieldInfo)
	{
		if (fieldInfo == null)
		{
			return "Null_Field_Info";
		}

		return GetNicename(fieldInfo.Name);
	}

	/// <summary>
	/// Drops an m_ or g_ prefix, inserts a space before each capital that follows a letter inside a
	/// word and precedes a lowercase letter, then capitalises the first character. Example:
	/// m_playerName becomes playerName, then player Name, then Player Name.
	/// </summary>
	static string GetNicename(string defaultName)
	{
		string nicename = defaultName;
		
		if (nicename.StartsWith("m_"))
		{
			nicename = nicename.Substring(2);
		}
		else if (nicename.StartsWith("g_"))
		{
			nicename = nicename.Substring(2);
		}
		
		nicename = Regex.Replace(nicename, "(\\B[A-Z][a-z])", " $1");
		nicename = char.ToUpper(nicename[0]) + nicename.Substring(1);
		
		return nicename;
	}

	public static bool CompareStates(System.Object obj1, System.Object obj2, string parentPath = null)
	{
		// Both null counts as equal; exactly one null is a mismatch, because obj1==obj2 is then
		// false.
		if(obj1== null || obj2==null)
		{
			Log("One of your comparison values is null:  obj1 = " + obj1 + "  and obj2 = " + obj2);
			if(obj1== null && obj2==null)
			{
				return true;
			}
			return obj1==obj2;
		}
			
		
		System.Type type = obj1.GetType();
		
		if(type == null)
		{
			return true;
		}

		// Only identical runtime types match, so a base and a derived instance are unequal even
		// when their fields are equal.
		if(type != obj2.GetType())
		{
			if(parentPath == null)
			{
				parentPath = string.Empty;
			}
			else
			{
				parentPath += ".";
			}

			Log("Class " + parentPath + obj1.ToString() + " differs from " + parentPath + obj2.ToString());

			return false;
		}
		
		// The path becomes either obj1.ToString() or parentPath followed by a dot and
		// obj1.ToString(); each field then appends its own name.
		if(parentPath == null)
		{
			parentPath = obj1.ToString();
		}
		else
		{
			parentPath = parentPath + "." + obj1.ToString();
		}

		BindingFlags bFlags = (BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		// With these flags, only instance fields of any visibility are compared; static fields are
		// ignored.
		FieldInfo[] fields = type.GetFields(bFlags);
		
		
		if (fields == null)
		{
			return true;
		}
		
		foreach (var fieldInfo in fields)
		{
			var value = fieldInfo.GetValue(obj1);
			var value2 = fieldInfo.GetValue(obj2);
			var fieldType = fieldInfo.FieldType;
			var nicename = GetNicename(fieldInfo);
			string newPath = parentPath + "." + fieldInfo.Name;
			// checkNull is true only at this field level, so two null fields match here before any
			// type branch casts them.
			bool bMatches = CompareValues(value, value2, fieldType, nicename, newPath, true);
			
			if(!bMatches)
			{
				return false;
			}
		}
		
		return true;
	}

	/// <summary>
	/// Formats both values and their type for a log line, with placeholders for nulls.
	/// </summary>
	static string CompareValues(object fieldObject1, object fieldObject2, Type type)
	{
		string field1Output = "field1_null";
		if(fieldObject1 != null)
		{
			field1Output = fieldObject1.ToString();
		}
		string field2Output = "filed2_null";
		if(fieldObject2 != null)
		{
			field2Output = fieldObject2.ToString();
		}

		return field1Output + " vs " + field2Output + "... type: " + type;
	}

	static bool CompareValues(object fieldObject1, object fieldObject2, Type type, string dataName, string path, bool checkNull= false)
	{
		if(checkNull && fieldObject1==null && fieldObject2==null)
		{
			return true;
		}
		// Numbers compare exactly, with no tolerance, so a float NaN never equals itself here.
		if ( type == typeof(float) )
		{
			float field1Value = (float)(fieldObject1);
			float field2Value = (float)(fieldObject2);
			return field1Value == field2Value;
		}
		else if (type == typeof(long))
		{
			long field1Value = (long)(fieldObject1);
			long field2Value = (long)(fieldObject2);
			return field1Value == field2Value;
		}
		else if (type == typeof(int))
		{
			int field1Value = (int)(fieldObject1);
			int field2Value = (int)(fieldObject2);
			return field1Value == field2Value;
		}
		else if (type == typeof(bool))
		{
			bool field1Value = (bool)fieldObject1;
			bool field2Value = (bool)fieldObject2;
			return field1Value == field2Value;
		}
		else if (type == typeof(string))
		{
			string field1Value = (string)fieldObject1;
			string field2Value = (string)fieldObject2;
			// Inside collections, where checkNull is false, a null string never matches, even
			// against another null.
			if(field1Value==null || field2Value==null)
			{
				return false;
			}
			return field1Value.CompareTo(field2Value) == 0;
		}
		else if (type == typeof(double))
		{
			double field1Value = (double)(fieldObject1);
			double field2Value = (double)(fieldObject2);
			return field1Value == field2Value;
		}
		else if (typeof(UnityEngine.Object).IsAssignableFrom(type))
		{
			UnityEngine.Object field1Value = (UnityEngine.Object)fieldObject1;
			UnityEngine.Object field2Value = (UnityEngine.Object)fieldObject2;
			return field1Value == field2Value;
		}
		else if (type == typeof(Vector2))
		{
			Vector2 field1Value = (Vector2)fieldObject1;
			Vector2 field2Value = (Vector2)fieldObject2;
			return field1Value == field2Value;
		}
		else if (type == typeof(Vector3))
		{
			Vector3 field1Value = (Vector3)fieldObject1;
			Vector3 field2Value = (Vector3)fieldObject2;
			return field1Value == field2Value;
		}
		else if (type.IsEnum)
		{
			Enum field1Value = (Enum)fieldObject1;
			Enum field2Value = (Enum)fieldObject2;
			return field1Value.CompareTo(field2Value) == 0;
		}
		else if (type.IsArray && type.GetArrayRank() == 1)
		{
			if(fieldObject1 == null || fieldObject2==null)
			{
				return fieldObject1==fieldObject2;
			}
			Array field1Value = (Array)fieldObject1;
			Array field2Value = (Array)fieldObject2;
			if (field1Value.Length != field2Value.Length)
			{
				return false;
			}

			var elementType = type.GetElementType();
			
			for (int i = 0; i < field1Value.Length; ++i)
			{
				var oField1Value = field1Value.GetValue(i);
				var oField2Value = field2Value.GetValue (i);
				// The index is appended to the path with no separator, so element 3 of a path
				// ending in items gives items3.
				bool bMatches = CompareValues(oField1Value, oField2Value, elementType, i.ToString(), path + i, false);

				if(!bMatches)
				{
					return false;
				}

			}

			return true;
		}
		else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
		{
			if(fieldObject1 == null || fieldObject2==null)
			{
				return fieldObject1==fieldObject2;
			}
			ICollection list1 = (ICollection)fieldObject1;
			ICollection list2 = (ICollection)fieldObject2;
			// After the count check, lists are compared position by position through IList.
			IList iList1 = (IList)fieldObject1;
			IList iList2 = (IList)fieldObject2;
			if(list1.Count!=list2.Count)
			{
				return false;
			}
			Type argumentType = type.GetGenericArguments()[0];
			
			
			for (int i = 0; i < list1.Count; i++)
			{
				object item1 = iList1[i];
				object item2 = iList2[i];
				
				bool bMatches = CompareValues(item1, item2, argumentType, i.ToString(), path + i, false);
				
				if(!bMatches)
				{
					return false;
				}
				
			}
			
			return true;
		}
		else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Queue<>))
		{
			if(fieldObject1 == null || fieldObject2==null)
			{
				return fieldObject1==fieldObject2;
			}
			ICollection queue1 = (ICollection)fieldObject1;
			ICollection queue2 = (ICollection)fieldObject2;
			if(queue1.Count!=queue2.Count)
			{
				return false;
			}
			Type argumentType = type.GetGenericArguments()[0];


			IEnumerator list1 = queue1.GetEnumerator();
			IEnumerator list2 = queue2.GetEnumerator();


			// Both enumerators advance in step, so queues are compared in dequeue order. The
			// counts were checked equal first, so neither enumerator runs out.
			for (int i = 0; i < queue2.Count; i++)
			{
				list1.MoveNext();
				list2.MoveNext();
				if(!CompareValues(list1.Current, list2.Current, argumentType, i.ToString(), path + i, false))
				{
					return false;
				}
			}

			
			return true;
		}
		else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
		{

			if(fieldObject1 == null || fieldObject2==null)
			{
				return fieldObject1==fieldObject2;
			}
			ICollection collection1 = (ICollection)fieldObject1;
			ICollection collection2= (ICollection)fieldObject2;
			if(collection1.Count != collection2.Count)
			{
				return false;
			}
			// Equal counts, plus every key of the first dictionary being found in the second,
			// means both hold the same keys.
			IDictionary dictionary1 = (IDictionary)fieldObject1;
			IDictionary dictionary2 = (IDictionary)fieldObject2;
			Type[] arguments = type.GetGenericArguments();
			Type valueType = arguments[1];
			
			int index = 0;
			foreach(DictionaryEntry entry in dictionary1) {
				object key = entry.Key;
				object value = entry.Value;
				
				// The non-generic indexer returns null for a missing key, so a missing key and a
				// stored null value both count as a mismatch.
				object value2 = dictionary2[key];
				if(value2==null)
				{
					return false;
				}
				// Only values are compared; keys are matched by the dictionary's own equality. V
				// plus a running index marks the entry in the path.
				bool bMatches = CompareValues(value, value2, valueType, string.Empty, path + "V" + index, false);
				
				if(!bMatches)
				{
					return false;
				}

				index++;
			}
			
			return true;
		}

		// Any other type, including classes and structs, is compared field by field, which
		// recurses through nested objects.
		return CompareStates(fieldObject1, fieldObject2, path);
		
	}


	/// <summary>
	/// The body is empty, so the messages built for logging produce no output.
	/// </summary>
	static void Log(object zOutput)
	{
	}
}
