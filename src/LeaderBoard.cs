/*
 * Plain data holder for a leaderboard screen. It keeps the category, type, name and size limit,
 * the player's position, the total user count, the time left in the daily, weekly and monthly
 * periods, and a reward list for each period. It also keeps top-percent values and gang entries,
 * which can sit in the typed ListGang or the untyped ArrListOfGangBO. Every member is a get/set
 * with no checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class LeaderBoard
{
	private int _limitSize;

	private int _type;

	/// <summary>
	/// Starts null, and unlike ListGang nothing here creates it, so callers must assign it before
	/// use.
	/// </summary>
	private ArrayList _arrListOfGangBO;

	private int _leaderBoardCategory;

	private string _name;

	private int _count;

	private int _UserPosition;

	private double _totalUserCount;

	/// <summary>
	/// Seconds left in each period, stored as doubles. Nothing here counts them down, so they hold
	/// whatever was last assigned.
	/// </summary>
	private double _WeeklyRemainingSeconds;

	private double _dailyRemainingSeconds;

	private double _MonthlyRemainingSeconds;

	private List<LeaderboarRewardBO> _dilyRewardLeaderBoard;

	private List<LeaderboarRewardBO> _WeeklyRewardLeaderBoard;

	private List<LeaderboarRewardBO> _MonthlyRewardLeaderBoard;

	private long _Top1Percent;

	private long _Top5Percent;

	private long _Top20Percent;

	private long _Top50Percent;

	/// <summary>
	/// Created empty at declaration, so ListGang is never null unless a caller assigns null.
	/// </summary>
	private List<gangBO> _listGang = new List<gangBO>();

	/// <summary>
	/// The three reward lists start empty so they can be filled without null checks. The Top
	/// values, counts and positions start at zero.
	/// </summary>
	public LeaderBoard()
	{
		WeeklyRewardLeaderBoard = new List<LeaderboarRewardBO>();
		dilyRewardLeaderBoard = new List<LeaderboarRewardBO>();
		MonthlyRewardLeaderBoard = new List<LeaderboarRewardBO>();
	}

	public int leaderBoardCategory
	{
		get
		{
			return _leaderBoardCategory;
		}
		set
		{
			_leaderBoardCategory = value;
		}
	}

	public string name
	{
		get
		{
			return _name;
		}
		set
		{
			_name = value;
		}
	}

	public int count
	{
		get
		{
			return _count;
		}
		set
		{
			_count = value;
		}
	}

	public int UserPosition
	{
		get
		{
			return _UserPosition;
		}
		set
		{
			_UserPosition = value;
		}
	}

	public double TotalUserCount
	{
		get
		{
			return _totalUserCount;
		}
		set
		{
			_totalUserCount = value;
		}
	}

	public List<gangBO> ListGang
	{
		get
		{
			return _listGang;
		}
		set
		{
			_listGang = value;
		}
	}

	public int LimitSize
	{
		get
		{
			return _limitSize;
		}
		set
		{
			_limitSize = value;
		}
	}

	public int Type
	{
		get
		{
			return _type;
		}
		set
		{
			_type = value;
		}
	}

	public ArrayList ArrListOfGangBO
	{
		get
		{
			return _arrListOfGangBO;
		}
		set
		{
			_arrListOfGangBO = value;
		}
	}

	public double WeeklyRemainingSeconds
	{
		get
		{
			return _WeeklyRemainingSeconds;
		}
		set
		{
			_WeeklyRemainingSeconds = value;
		}
	}

	public double dailyRemainingSeconds
	{
		get
		{
			return _dailyRemainingSeconds;
		}
		set
		{
			_dailyRemainingSeconds = value;
		}
	}

	public double MonthlyRemainingSeconds
	{
		get
		{
			return _MonthlyRemainingSeconds;
		}
		set
		{
			_MonthlyRemainingSeconds = value;
		}
	}

	public List<LeaderboarRewardBO> dilyRewardLeaderBoard
	{
		get
		{
			return _dilyRewardLeaderBoard;
		}
		set
		{
			_dilyRewardLeaderBoard = value;
		}
	}

	public List<LeaderboarRewardBO> WeeklyRewardLeaderBoard
	{
		get
		{
			return _WeeklyRewardLeaderBoard;
		}
		set
		{
			_WeeklyRewardLeaderBoard = value;
		}
	}

	public List<LeaderboarRewardBO> MonthlyRewardLeaderBoard
	{
		get
		{
			return _MonthlyRewardLeaderBoard;
		}
		set
		{
			_MonthlyRewardLeaderBoard = value;
		}
	}

	public long Top1Percent
	{
		get
		{
			return _Top1Percent;
		}
		set
		{
			_Top1Percent = value;
		}
	}

	public long Top5Percent
	{
		get
		{
			return _Top5Percent;
		}
		set
		{
			_Top5Percent = value;
		}
	}

	public long Top20Percent
	{
		get
		{
			return _Top20Percent;
		}
		set
		{
			_Top20Percent = value;
		}
	}

	public long Top50Percent
	{
		get
		{
			return _Top50Percent;
		}
		set
		{
			_Top50Percent = value;
		}
	}
}
