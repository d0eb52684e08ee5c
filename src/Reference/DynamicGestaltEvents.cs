/*
 * Builds a JSON string for an event. The header is flattened into a dictionary of its public
 * fields by reflection, and data and custom_data are added through their own Serialize only when
 * non-null. MiniJSON then writes the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using System.Reflection;

public static class GestaltEventSerialize
{
	public static string Serialize(GestaltEvent zEvnt)
	{
		Dictionary<string,object> retObj = new Dictionary<string,object>();
		retObj.Add("header",Serialize(zEvnt.header));
		if (zEvnt.data != null)
		{
			retObj.Add("data",zEvnt.data.Serialize());
		}
		if (zEvnt.custom_data != null)
		{
			retObj.Add("custom_data",zEvnt.custom_data.Serialize());
		}

		return MiniJSON.Json.Serialize(retObj);
	}

    public static Dictionary<string, object> Serialize(object obj)
    {
        var retObj = new Dictionary<string, object>();

        var type = obj.GetType();

        // GetFields() returns only public fields, so properties and private fields are skipped and
        // field values are stored as-is.
        foreach (var field in type.GetFields())
        {
            retObj.Add(field.Name, field.GetValue(obj));
        }

        return retObj;
    }
}
