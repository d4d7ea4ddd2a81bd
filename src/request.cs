/*
 * Holds call parameters in a string-keyed object dictionary that starts empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class request
{
	public Dictionary<string, object> call_params;

	public request()
	{
		call_params = new Dictionary<string, object>();
	}
}
