/*
 * Extension methods that wrap MiniJSON_InAPP. Hashtables and string dictionaries gain toJson, and
 * strings can be decoded straight to a collection.
 */
using System.Collections;
using System.Collections.Generic;

public static class MiniJsonExtensions {

	// Hashtable
	public static string toJson(this Hashtable obj){
		string json = MiniJSON_InAPP.jsonEncode (obj);
		return json;
	}

	// Dictionary<string,string>
	public static string toJson(this Dictionary<string,string> obj){
		string json = MiniJSON_InAPP.jsonEncode (obj);
		return json;
	}

	// ArrayList
	public static ArrayList arrayListFromJson(this string json){
		// The as cast yields null instead of throwing when the decoded root is not an ArrayList.
		ArrayList obj = MiniJSON_InAPP.jsonDecode(json) as ArrayList;
		return obj;
	}

	// Hashtable
	public static Hashtable hashtableFromJson(this string json){
		Hashtable obj = MiniJSON_InAPP.jsonDecode(json) as Hashtable;
		return obj;
	}
}
