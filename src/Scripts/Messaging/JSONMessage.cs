/*
 * Base class for JSON messages. The constructor stamps TypeString with the runtime type name so
 * receivers can resolve the type, and reflection over public fields drives the default
 * serialisation and deserialisation. GetInterfaceString condenses all loaded message types and
 * their field names into a cached hash string, which changes whenever a type or field name is
 * added, removed or renamed.
 */
using System.Collections.Generic;
using System.Reflection;
using System;

public abstract class JSONMessage
{
	public string TypeString;

	public JSONMessage()
	{
		// Stamped at construction, so every subclass instance carries its own type name into the
		// serialised JSON.
		TypeString = GetType().ToString();
	}

	public void Reset()
	{
		MessageReset();
	}
	
	protected virtual void MessageReset()
	{
	}

	public static string GetInterfaceString()
	{
		// Built on the first call and cached in s_interfaceStr for the rest of the process.
		if( s_interfaceStr == null )
		{
			s_interfaceStr = BuildInterfaceString();
		}

		return s_interfaceStr;
	}

	/// <summary>
	/// Concatenates the name and alphabetically sorted public field names of every loaded type
	/// assignable to JSONMessage, including the base and abstract classes. It then returns the hash
	/// of that string as text. Sorting makes field declaration order irrelevant to the result.
	/// </summary>
	private static string BuildInterfaceString()
	{
		string interfaceString = string.Empty;

		Type baseType = typeof( JSONMessage );
		Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
		foreach( Assembly assembly in assemblies )
		{
			Type[] types = assembly.GetTypes();

			foreach( Type type in types )
			{
				if( baseType.IsAssignableFrom( type ) )
				{
					interfaceString += type.ToString();

					List<string> fieldStrings = new List<string>();

					FieldInfo[] fieldInfos = type.GetFields();
					foreach( FieldInfo field in fieldInfos )
					{
						fieldStrings.Add( field.Name );
					}

					fieldStrings.Sort();

					foreach( string field in fieldStrings )
					{
						interfaceString += field;
					}
				}
			}
		}

		return interfaceString.GetHashCode().ToString();
	}

	public virtual Dictionary<string, object> Serialise()
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>();

		Type type = GetType();
		FieldInfo[] fieldInfos = type.GetFields();
		foreach (FieldInfo field in fieldInfos)
		{
			dictionary.Add( field.Name, field.GetValue(this) );
		}

		return dictionary;
	}

	public virtual void Deserialise( Dictionary<string,object> zDictionary  )
	{
		DeserialiseBase( zDictionary );
	}

	/// <summary>
	/// Every public field must have a key in the dictionary; otherwise the indexer throws
	/// KeyNotFoundException.
	/// </summary>
	protected void DeserialiseBase(Dictionary<string,object> zDictionary)
	{
		Type type = GetType();
		FieldInfo[] fieldInfos = type.GetFields();

		foreach (FieldInfo field in fieldInfos)
		{
			object fieldObject = zDictionary[field.Name];
			SpecialisedDeserialise( fieldObject, field );
		}
	}

	private void SpecialisedDeserialise( object zObject, FieldInfo zField )
	{
		Type fieldType = zField.FieldType;

        // int fields expect a boxed long, which is narrowed by a cast (42L becomes 42). A value
        // boxed as any other type makes the unboxing cast throw.
        if (fieldType == typeof(Int32) || fieldType == typeof(int) || fieldType == typeof(int?))
		{
			int fieldValue = SpecialisedDeserialise_int64(zObject);
			zField.SetValue(this, fieldValue);
		}
		else if ( fieldType == typeof(long) )
		{
			long fieldValue;
			// long fields accept either a numeric string, parsed with long.Parse, or a boxed long.
			if ( zObject is string )
			{
				string zString = (string)zObject;
				fieldValue = long.Parse( zString );
			}
			else
			{
				fieldValue = (long)zObject;
			}
			zField.SetValue( this, fieldValue );
		}
		else if (fieldType.IsEnum ) //Enum Type
		{
			// Enums are parsed from the value's string form, so either a member name or its
			// numeric text is accepted.
			var val = Enum.Parse(fieldType, zObject.ToString());
			zField.SetValue(this, val);
		}
		else
		{
			// Any other field type is assigned as-is, so the value must already match the field
			// type or SetValue throws.
			zField.SetValue(this, zObject);
		}
	}

	private int SpecialisedDeserialise_int64(object zObject)
	{
		long objectValue = (long)zObject;
        return (int)objectValue;
	}
	
	#region Data
	private static string s_interfaceStr = null;
	#endregion
}
