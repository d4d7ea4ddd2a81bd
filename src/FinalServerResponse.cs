/*
 * Wraps one respons object, and the constructor gives it an empty string-to-string Response
 * dictionary so entries can be added straight away.
 */
using System.Collections.Generic;

public class FinalServerResponse
{
	private respons _ServerResponse;

	public FinalServerResponse()
	{
		_ServerResponse = new respons();
		_ServerResponse.Response = new Dictionary<string, string>();
	}

	public respons ServerResponse
	{
		get
		{
			return _ServerResponse;
		}
		set
		{
			_ServerResponse = value;
		}
	}
}
