/*
 * SerialiseObject writes objects to JSON from their public instance fields only. DeserialiseString
 * reads JSON back as nested plain values rather than typed objects: Dictionary<string, object>,
 * List<object>, long, double, bool, string or null. StateJSONConvertor reads values of that shape.
 */
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

public static class JSONConvertor
{
	private class PublicFieldsContractResolver : DefaultContractResolver
	{
		protected override List<MemberInfo> GetSerializableMembers(System.Type zType)
		{
			// Properties and non-public fields are left out, so a value kept only in a property is
			// not written.
			return new List<MemberInfo>(zType.GetFields(BindingFlags.Public | BindingFlags.Instance));
		}
	}

	private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
	{
		ContractResolver = new PublicFieldsContractResolver()
	};

	public static string SerialiseObject(object zObject)
	{
		return JsonConvert.SerializeObject(zObject, settings);
	}

	public static object DeserialiseString(string zJson)
	{
		return ToPlainObject(JToken.Parse(zJson));
	}

	private static object ToPlainObject(JToken zToken)
	{
		switch (zToken.Type)
		{
			case JTokenType.Object:
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				foreach (JProperty property in ((JObject)zToken).Properties())
				{
					dictionary[property.Name] = ToPlainObject(property.Value);
				}
				return dictionary;
			case JTokenType.Array:
				List<object> list = new List<object>();
				foreach (JToken item in (JArray)zToken)
				{
					list.Add(ToPlainObject(item));
				}
				return list;
			case JTokenType.Integer:
				// Every JSON integer becomes a long, so 5 comes back as 5L, and every fractional
				// number becomes a double.
				return zToken.Value<long>();
			case JTokenType.Float:
				return zToken.Value<double>();
			case JTokenType.Boolean:
				return zToken.Value<bool>();
			case JTokenType.Null:
			case JTokenType.Undefined:
				return null;
			default:
				// Any other token comes back as ToString text. This includes a string that
				// JToken.Parse read as a date, which comes back as DateTime text rather than the
				// original string.
				return zToken.ToString();
		}
	}
}
