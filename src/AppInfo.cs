/// <summary>
/// Holds application version data behind plain get/set properties: an id, a type, a latest build
/// number, a URL exposed as marketURL, and three strings for the update flag, the alert message and
/// the list-reset flag. The constructor sets the integers to zero and the URL to an empty string,
/// while the other three strings start as null.
/// </summary>
public class AppInfo
{
	private int _appId;

	private int _appType;

	private int _latestBuildNumber;

	private string appURL;

	private string _isUpdateAvailable;

	private string _alertMessage;

	private string _clearList;

	public AppInfo()
	{
		appId = 0;
		_appType = 0;
		_latestBuildNumber = 0;
		appURL = string.Empty;
	}

	public int appId
	{
		get
		{
			return _appId;
		}
		set
		{
			_appId = value;
		}
	}

	public int appType
	{
		get
		{
			return _appType;
		}
		set
		{
			_appType = value;
		}
	}

	public int latestBuildNumber
	{
		get
		{
			return _latestBuildNumber;
		}
		set
		{
			_latestBuildNumber = value;
		}
	}

	public string marketURL
	{
		get
		{
			return appURL;
		}
		set
		{
			appURL = value;
		}
	}

	public string isUpdateAvailable
	{
		get
		{
			return _isUpdateAvailable;
		}
		set
		{
			_isUpdateAvailable = value;
		}
	}

	public string message
	{
		get
		{
			return _alertMessage;
		}
		set
		{
			_alertMessage = value;
		}
	}

	public string isResetLocalLists
	{
		get
		{
			return _clearList;
		}
		set
		{
			_clearList = value;
		}
	}
}
