using UnityEngine;
using Newtonsoft.Json;
using System.Collections.Generic;


public class DebugTestJson : MonoBehaviour
{
	/// <summary>
	/// With OptIn, only members marked JsonProperty are serialized.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class DebugTestJsonClass
	{
		[JsonProperty]
		public int number;

		[JsonProperty]
		public List<string> mystringlist;
	}

	void Start()
	{
	}

	void Test()
	{	
		// First create our test class and add some simple things to it
		DebugTestJsonClass test = new DebugTestJsonClass();
		test.number = 1234;
		List<string> strings = new List<string>();
		strings.Add("Sam");
		strings.Add("is");
		strings.Add("Cool");
		test.mystringlist = strings;

		// The serialize it into a JSON string

		JsonSerializerSettings settings = new JsonSerializerSettings();
		// Objects adds a "$type" property naming the .NET type to each serialized object. The
		// string list is an array, so it gets none.
		settings.TypeNameHandling = TypeNameHandling.Objects;
		string jsonString = JsonConvert.SerializeObject(test, Formatting.Indented, settings);

	}
}
