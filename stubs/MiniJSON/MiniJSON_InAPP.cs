// Stands in for the MiniJSON coder (renamed MiniJSON_InAPP): JSON text to Hashtable/ArrayList/double/string/bool and back, through Newtonsoft.Json.
using System.Collections;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class MiniJSON_InAPP
{
	public static string jsonEncode(object json)
	{
		return JsonConvert.SerializeObject(json);
	}

	// null when the text is not JSON.
	public static object jsonDecode(string json)
	{
		try
		{
			JsonTextReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
			return Plain(JToken.ReadFrom(reader));
		}
		catch (JsonReaderException)
		{
			return null;
		}
	}

	static object Plain(JToken token)
	{
		switch (token.Type)
		{
		case JTokenType.Object:
			Hashtable table = new Hashtable();
			foreach (JProperty p in ((JObject)token).Properties()) table[p.Name] = Plain(p.Value);
			return table;
		case JTokenType.Array:
			ArrayList list = new ArrayList();
			foreach (JToken item in (JArray)token) list.Add(Plain(item));
			return list;
		case JTokenType.Integer:
		case JTokenType.Float:
			return token.Value<double>();
		case JTokenType.Boolean:
			return token.Value<bool>();
		case JTokenType.Null:
			return null;
		default:
			return (string)token;
		}
	}
}
